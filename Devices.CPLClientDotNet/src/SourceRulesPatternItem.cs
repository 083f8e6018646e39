/*
 * Holds one rules pattern for a source alias, through plain properties: its SourceAliasID, an
 * eight-entry RulesAr array and a pattern name.
 */
using System;

namespace CplClient
{
    public class SourceRulesPatternItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mSourceAliasID;
        /// <summary>
        /// Each instance starts with eight zeros. RulesAr's setter can replace the array with one
        /// of any length or null, and its getter returns the live array.
        /// </summary>
        private UInt16[] mRulesAr = new UInt16[8];
        private String mPatternName;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 SourceAliasID { get { return mSourceAliasID; } set { mSourceAliasID = value; } }
        public UInt16[] RulesAr { get { return mRulesAr; } set { mRulesAr = value; } }
        public String PatternName { get { return mPatternName; } set { mPatternName = value; } }
    }
}
