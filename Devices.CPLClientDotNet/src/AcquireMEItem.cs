/*
 * Holds one ME record as plain fields behind get/set properties, with no logic, validation or
 * events, so a read returns whatever was last assigned. Scalar fields start at zero, and each of
 * the five arrays starts with eight zeroed elements.
 */
using System;

namespace CplClient
{
    public class AcqMEItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private Int16 mLogicalMeId;
        private Int16 mMEAvatar;
        private UInt16 mKeyerCount;
        private UInt16 mBkgdPairCount;
        /// <summary>
        /// Each instance gets its own eight-element arrays here. The setters below swap in whatever
        /// array they are given, of any length or null, so code that indexes up to seven cannot
        /// rely on the length after a set.
        /// </summary>
        private Int16[] mKeyerIncarnations = new Int16[8];
        private Int16[] mThreeDDPMCapability = new Int16[8];
        private Int16[] mTwoDDPMCapability = new Int16[8];
        private UInt16[] mKeyStoreCount = new UInt16[8];
        private UInt16[] mKeyWipesCount = new UInt16[8];

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public Int16 LogicalMeID { get { return mLogicalMeId; } set { mLogicalMeId = value; } }
        public Int16 MEAvatar { get { return mMEAvatar; } set { mMEAvatar = value; } }
        public UInt16 KeyerCount { get { return mKeyerCount; } set { mKeyerCount = value; } }
        public UInt16 BkgdPairCount { get { return mBkgdPairCount; } set { mBkgdPairCount = value; } }
        /// <summary>
        /// The getter returns the live array, not a copy, so writing an element through it changes
        /// this item.
        /// </summary>
        public Int16[] KeyerIncarnations { get { return mKeyerIncarnations; } set { mKeyerIncarnations = value; } }
        public Int16[] ThreeDPMCapability { get { return mThreeDDPMCapability; } set { mThreeDDPMCapability = value; } }
        public Int16[] TwoDPMCapability { get { return mTwoDDPMCapability; } set { mTwoDDPMCapability = value; } }
        public UInt16[] KeyStoreCount { get { return mKeyStoreCount; } set { mKeyStoreCount = value; } }
        public UInt16[] KeyWipesCount { get { return mKeyWipesCount; } set { mKeyWipesCount = value; } }
    }
}
