/*
 * Stores one chain record, with a ChainID and a five-element MEKeyerState array laid out like
 * BkdChainItem, through plain properties.
 */
using System;

namespace CplClient
{
    public class KeyChainItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mChainID;
        /// <summary>
        /// Each instance gets its own five zeros. The setter accepts any array or null, and the
        /// getter hands out the live array, so element writes change this item.
        /// </summary>
        private UInt16[] mMEKeyerState = new UInt16[5];

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 ChainID { get { return mChainID; } set { mChainID = value; } }
        public UInt16[] MEKeyerState { get { return mMEKeyerState; } set { mMEKeyerState = value; } }
    }
}
