/*
 * Stores one chain record: an identity, status and size fields, and a five-element state array,
 * all through plain get/set properties with no checks.
 */
using System;

namespace CplClient
{
    public class BkdChainItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mChainID;
        private UInt16[] mMEBkdChainState = new UInt16[5];

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 ChainID { get { return mChainID; } set { mChainID = value; } }
        /// <summary>
        /// Returns and accepts the array reference itself. A replacement array is not
        /// length-checked, and element writes made through the getter change this item.
        /// </summary>
        public UInt16[] MEBkdChainState { get { return mMEBkdChainState; } set { mMEBkdChainState = value; } }
    }
}
