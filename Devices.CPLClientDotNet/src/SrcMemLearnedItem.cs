/*
 * Stores whether one source, identified by SourceID, is marked as learned, together with the usual
 * handle, status and size fields.
 */
using System;

namespace CplClient
{
    public class SrcMemoryLearnedItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mSourceID;
        /// <summary>
        /// Learned is a Byte rather than bool, so values other than 0 and 1 pass through unchanged.
        /// </summary>
        private byte mLearned;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 SourceID { get { return mSourceID; } set { mSourceID = value; } }
        public Byte Learned { get { return mLearned; } set { mLearned = value; } }
    }
}
