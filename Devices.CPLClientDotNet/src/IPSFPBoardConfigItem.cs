/*
 * Stores one SFP board configuration entry: a board id, board speed and stream mode as SharedEnums
 * values, and an eIpReturnStatus result, each behind a plain property.
 */
using System;
using SharedEnums;

namespace CplClient
{
    public class IPSFPBoardConfigItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mBoardID;
        /// <summary>
        /// BoardSpeed and SfpStreamMode take any number, not only the named members; no range is checked here.
        /// </summary>
        private eIpSfpBoardSpeed mBoardSpeed;
        private eIpSfpStreamMode mSfpStreamMode;
        /// <summary>
        /// The class never sets RetCode itself, so it reads as the enum's zero value until
        /// something assigns it.
        /// </summary>
        private eIpReturnStatus mRetCode;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 BoardID { get { return mBoardID; } set { mBoardID = value; } }
        /// <summary>
        /// Like RetCode, BoardSpeed and SfpStreamMode default to the zero value, whether or not the
        /// enum names it.
        /// </summary>
        public eIpSfpBoardSpeed BoardSpeed { get { return mBoardSpeed; } set { mBoardSpeed = value; } }
        public eIpSfpStreamMode SfpStreamMode { get { return mSfpStreamMode; } set { mSfpStreamMode = value; } }
        public eIpReturnStatus RetCode { get { return mRetCode; } set { mRetCode = value; } }
    }
}
