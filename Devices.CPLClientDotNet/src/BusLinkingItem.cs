/*
 * Carries one substitution-table record, with its number, its name and a 250-entry link array, all
 * read and written through plain properties with no validation.
 */
using System;

namespace CplClient
{
    public class BusLinkingItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mSubstitutionTable;
        /// <summary>
        /// Starts as 250 zeros per instance. The DefinedLink setter replaces the reference
        /// outright, so the length of 250 holds only until a caller assigns another array.
        /// </summary>
        private UInt16[] mDefinedLink = new UInt16[250];
        private String mSubstitutionTableName;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 SubstitutionTable { get { return mSubstitutionTable; } set { mSubstitutionTable = value; } }
        public UInt16[] DefinedLink { get { return mDefinedLink; } set { mDefinedLink = value; } }
        public String SubstitutionTableName { get { return mSubstitutionTableName; } set { mSubstitutionTableName = value; } }
    }
}
