/*
 * Pairs a name with an Int32 value and a one-byte flag, alongside the item handle, status and
 * size, as a general-purpose record.
 */
using System;

namespace CplClient
{
    public class NameIntItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        /// <summary>
        /// IntValue is signed, so negative numbers are kept. Flag is a Byte and stores any value
        /// from 0 to 255.
        /// </summary>
        private Int32 mIntValue;
        private Byte mFlag;
        private String mName;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public Int32 IntValue { get { return mIntValue; } set { mIntValue = value; } }
        public Byte Flag { get { return mFlag; } set { mFlag = value; } }
        public String Name { get { return mName; } set { mName = value; } }
    }
}
