using System;

namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// Record for one SFP board's settings, with a single return code.
    /// </summary>
    public class IPSFPBoardConfigItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mBoardID;
        /// <summary>
        /// BoardSpeed and SfpStreamMode are raw numbers, and no valid range is checked here.
        /// </summary>
        private UInt16 mBoardSpeed;
        private UInt16 mSfpStreamMode;
        private UInt16 mRetCode;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 BoardID { get { return mBoardID; } set { mBoardID = value; } }
        public UInt16 BoardSpeed { get { return mBoardSpeed; } set { mBoardSpeed = value; } }
        public UInt16 SfpStreamMode { get { return mSfpStreamMode; } set { mSfpStreamMode = value; } }
        public UInt16 RetCode { get { return mRetCode; } set { mRetCode = value; } }
    }
}
