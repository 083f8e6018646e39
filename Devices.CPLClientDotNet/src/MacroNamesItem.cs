/*
 * Carries one macro's id and three strings (name, panel name and comment) behind plain properties.
 */
using System;

namespace CplClient
{
    public class MacroNamesItem
    {
        private UInt32 mItemHandle;
        /// <summary>
        /// Unlike the sibling item classes, the second handle here is NextItemHandle rather than
        /// NewDataHandle. This class only stores it and never follows it.
        /// </summary>
        private UInt32 mNextItemHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mMacroID;
        private String mMacroName;
        private String mMacroPanelName;
        private String mMacroComment;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NextItemHandle { get { return mNextItemHandle; } set { mNextItemHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 MacroID { get { return mMacroID; } set { mMacroID = value; } }
        /// <summary>
        /// These lowercase-named properties read and write mMacroName, mMacroPanelName and
        /// mMacroComment, which stay null until set.
        /// </summary>
        public String macroName { get { return mMacroName; } set { mMacroName = value; } }
        public String macroPanelName { get { return mMacroPanelName; } set { mMacroPanelName = value; } }
        public String macroComment { get { return mMacroComment; } set { mMacroComment = value; } }
    }
}
