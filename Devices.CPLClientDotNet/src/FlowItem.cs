/*
 * Holds one flow entry: validity, assignment, availability and fixed-source flags, an input
 * number, and string names and identifiers including FillFlowId, CutFlowId, AudioFlowId and
 * AncFlowId. Each property reads or writes one field with no checks. The bool properties carry
 * MarshalAs(UnmanagedType.U1) on their accessors, which asks interop marshaling to pass them as a
 * single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace CplClient
{
    public class FlowItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private bool mIsValid;
        private bool mIsAssigned;
        private bool mIsAvailable;
        private bool mIsFixedSrc;
        private UInt16 mInput;
        /// <summary>
        /// All ten strings start as null until assigned, and no property turns null into an empty
        /// string.
        /// </summary>
        private string mName;
        private string mAlias;
        private string mSystemName;
        private string mIdentifier;
        private string mFabricId;
        private string mFillFlowId;
        private string mCutFlowId;
        private string mAudioFlowId;
        private string mAncFlowId;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        /// <summary>
        /// U1 is one byte, with zero meaning false and nonzero meaning true. bool is not marshaled
        /// as one byte by default, so dropping the attribute would change the width that unmanaged
        /// code sees.
        /// </summary>
        public bool IsValid { [return: MarshalAs(UnmanagedType.U1)] get { return mIsValid; } [param: MarshalAs(UnmanagedType.U1)] set { mIsValid = value; } }
        public bool IsAssigned { [return: MarshalAs(UnmanagedType.U1)] get { return mIsAssigned; } [param: MarshalAs(UnmanagedType.U1)] set { mIsAssigned = value; } }
        public bool IsAvailable { [return: MarshalAs(UnmanagedType.U1)] get { return mIsAvailable; } [param: MarshalAs(UnmanagedType.U1)] set { mIsAvailable = value; } }
        public bool IsFixedSrc { [return: MarshalAs(UnmanagedType.U1)] get { return mIsFixedSrc; } [param: MarshalAs(UnmanagedType.U1)] set { mIsFixedSrc = value; } }
        public UInt16 Input { get { return mInput; } set { mInput = value; } }
        public string Name { get { return mName; } set { mName = value; } }
        public string Alias { get { return mAlias; } set { mAlias = value; } }
        public string SystemName { get { return mSystemName; } set { mSystemName = value; } }
        public string Identifier { get { return mIdentifier; } set { mIdentifier = value; } }
        public string FabricId { get { return mFabricId; } set { mFabricId = value; } }
        public string FillFlowId { get { return mFillFlowId; } set { mFillFlowId = value; } }
        public string CutFlowId { get { return mCutFlowId; } set { mCutFlowId = value; } }
        public string AudioFlowId { get { return mAudioFlowId; } set { mAudioFlowId = value; } }
        public string AncFlowId { get { return mAncFlowId; } set { mAncFlowId = value; } }
    }
}
