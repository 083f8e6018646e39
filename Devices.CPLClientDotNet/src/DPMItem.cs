/*
 * Records one DPM entry: an Int32 identifier and two Byte state flags, alongside the item handle,
 * status and size, all as plain properties.
 */
using System;

namespace CplClient
{
    public class DPMItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private Int32 mDpmID;
        /// <summary>
        /// Both flags are Byte, so values other than 0 and 1 are kept unchanged rather than
        /// normalized.
        /// </summary>
        private Byte mIsInstalled;
        private Byte mIsInUsed;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public Int32 DpmID { get { return mDpmID; } set { mDpmID = value; } }
        public Byte IsInstalled { get { return mIsInstalled; } set { mIsInstalled = value; } }
        public Byte IsInUsed { get { return mIsInUsed; } set { mIsInUsed = value; } }
    }
}
