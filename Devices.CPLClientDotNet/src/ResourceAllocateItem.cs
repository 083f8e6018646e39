/*
 * Records one allocation entry through plain properties: an ME id, a part number, an allocation
 * value, Assigned and IsME50 Byte flags, and an eight-entry per-keyer assignment array.
 */
using System;

namespace CplClient
{
    public class ResourceAllocateItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mMeId;
        private UInt16 mPart;
        private UInt16 mAllocation;
        private byte mAssigned;
        /// <summary>
        /// As Byte fields, Assigned and IsME50 store any value from 0 to 255 unchanged.
        /// </summary>
        private byte mIsME50;
        /// <summary>
        /// Each instance starts with eight zeroed bytes. The setter takes any array or null without
        /// a length check, and the getter exposes the live array, so element writes change this
        /// item.
        /// </summary>
        private Byte[] mKeyerIsAssigned = new byte[8];

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 MeId { get { return mMeId; } set { mMeId = value; } }
        public UInt16 Part { get { return mPart; } set { mPart = value; } }
        public UInt16 Allocation { get { return mAllocation; } set { mAllocation = value; } }
        public Byte Assigned { get { return mAssigned; } set { mAssigned = value; } }
        public Byte IsME50 { get { return mIsME50; } set { mIsME50 = value; } }
        public Byte[] KeyerIsAssigned { get { return mKeyerIsAssigned; } set { mKeyerIsAssigned = value; } }



    }
}
