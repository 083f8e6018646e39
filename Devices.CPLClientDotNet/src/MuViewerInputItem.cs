/*
 * Describes one input by its InputID, an Origin value, a source alias id and an aux bus id, each a
 * UInt16 behind a plain property.
 */
using System;

namespace CplClient
{
    public class MuViewerInputItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mInputID;
        /// <summary>
        /// Origin, SrcAliasID and AuxBusID are independent. Nothing here ties which of them applies
        /// to the value of Origin, so all three are stored as given.
        /// </summary>
        private UInt16 mOrigin;
        private UInt16 mSrcAliasID;
        private UInt16 mAuxBusID;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 InputID { get { return mInputID; } set { mInputID = value; } }
        public UInt16 Origin { get { return mOrigin; } set { mOrigin = value; } }
        public UInt16 SrcAliasID { get { return mSrcAliasID; } set { mSrcAliasID = value; } }
        public UInt16 AuxBusID { get { return mAuxBusID; } set { mAuxBusID = value; } }
    }
}
