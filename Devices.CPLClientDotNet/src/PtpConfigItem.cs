/*
 * Holds one configuration and status entry keyed by IpIndexID, with every setting in both a _Pri
 * and a _Sec copy. The settings are address, domain, announce interval and timeout, LogSycInt,
 * LogMinDelayReqInt, mode, locked status, active status, master clock id and return code. Each
 * property reads or writes exactly one field with no checks, and no field on one side is derived
 * from the other. eIpReturnStatus, ePtpMode and ePLLStatus come from SharedEnums.
 */
using System;
using SharedEnums;
using System.Runtime.InteropServices;

namespace CplClient
{
    public class PtpConfigItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mIpIndexID;
        private UInt32 mIpAddress_Pri;
        private UInt32 mIpAddress_Sec;
        /// <summary>
        /// Domain is a UInt32 with no range check, so any 32-bit value is accepted.
        /// </summary>
        private UInt32 mDomain_Pri;
        private UInt32 mDomain_Sec;
        /// <summary>
        /// These interval, timeout and Log fields are signed, so negative values are kept as given.
        /// No conversion to time units is done here.
        /// </summary>
        private int mAnnounceInterval_Pri;
        private int mAnnounceInterval_Sec;
        private int mAnnounceTimeout_Pri;
        private int mAnnounceTimeout_Sec;
        private int mLogSycInt_Pri;
        private int mLogSycInt_Sec;
        private int mLogMinDelayReqInt_Pri;
        private int mLogMinDelayReqInt_Sec;
        /// <summary>
        /// Mode, LockedStatus and ActiveStatus are independent. For example, ActiveStatus_Pri can
        /// be true while LockedStatus_Pri holds any ePLLStatus value, since nothing couples them.
        /// </summary>
        private ePtpMode mMode_Pri;
        private ePtpMode mMode_Sec;
        private ePLLStatus mLockedStatus_Pri;
        private ePLLStatus mLockedStatus_Sec;
        private bool mActiveStatus_Pri;
        private bool mActiveStatus_Sec;
        /// <summary>
        /// Master clock ids are full 64-bit values. Storing one in anything narrower, such as a
        /// UInt32, would drop its upper 32 bits.
        /// </summary>
        private UInt64 mMasterClockId_Pri;
        private UInt64 mMasterClockId_Sec;
        /// <summary>
        /// Each side has its own return code, which holds the enum's zero value until assigned.
        /// </summary>
        private eIpReturnStatus mRetCode_Pri;
        private eIpReturnStatus mRetCode_Sec;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 IpIndexID { get { return mIpIndexID; } set { mIpIndexID = value; } }
        public UInt32 IpAddress_Pri { get { return mIpAddress_Pri; } set { mIpAddress_Pri = value; } }
        public UInt32 IpAddress_Sec { get { return mIpAddress_Sec; } set { mIpAddress_Sec = value; } }
        public UInt32 Domain_Pri { get { return mDomain_Pri; } set { mDomain_Pri = value; } }
        public UInt32 Domain_Sec { get { return mDomain_Sec; } set { mDomain_Sec = value; } }
        /// <summary>
        /// The Int32 property type is the same type as the int backing field, so no conversion
        /// happens.
        /// </summary>
        public Int32 AnnounceInterval_Pri { get { return mAnnounceInterval_Pri; } set { mAnnounceInterval_Pri = value; } }
        public Int32 AnnounceInterval_Sec { get { return mAnnounceInterval_Sec; } set { mAnnounceInterval_Sec = value; } }
        public Int32 AnnounceTimeout_Pri { get { return mAnnounceTimeout_Pri; } set { mAnnounceTimeout_Pri = value; } }
        public Int32 AnnounceTimeout_Sec { get { return mAnnounceTimeout_Sec; } set { mAnnounceTimeout_Sec = value; } }
        public Int32 LogSycInt_Pri { get { return mLogSycInt_Pri; } set { mLogSycInt_Pri = value; } }
        public Int32 LogSycInt_Sec { get { return mLogSycInt_Sec; } set { mLogSycInt_Sec = value; } }
        public Int32 LogMinDelayReqInt_Pri { get { return mLogMinDelayReqInt_Pri; } set { mLogMinDelayReqInt_Pri = value; } }
        public Int32 LogMinDelayReqInt_Sec { get { return mLogMinDelayReqInt_Sec; } set { mLogMinDelayReqInt_Sec = value; } }
        public ePtpMode Mode_Pri { get { return mMode_Pri; } set { mMode_Pri = value; } }
        public ePtpMode Mode_Sec { get { return mMode_Sec; } set { mMode_Sec = value; } }
        public ePLLStatus LockedStatus_Pri { get { return mLockedStatus_Pri; } set { mLockedStatus_Pri = value; } }
        public ePLLStatus LockedStatus_Sec { get { return mLockedStatus_Sec; } set { mLockedStatus_Sec = value; } }
        /// <summary>
        /// Marshaled as one byte, matching the other bool properties in these items.
        /// </summary>
        public bool ActiveStatus_Pri { [return: MarshalAs(UnmanagedType.U1)] get { return mActiveStatus_Pri; } [param: MarshalAs(UnmanagedType.U1)] set { mActiveStatus_Pri = value; } }
        public bool ActiveStatus_Sec { [return: MarshalAs(UnmanagedType.U1)] get { return mActiveStatus_Sec; } [param: MarshalAs(UnmanagedType.U1)] set { mActiveStatus_Sec = value; } }
        public UInt64 MasterClockId_Pri { get { return mMasterClockId_Pri; } set { mMasterClockId_Pri = value; } }
        public UInt64 MasterClockId_Sec { get { return mMasterClockId_Sec; } set { mMasterClockId_Sec = value; } }
        public eIpReturnStatus RetCode_Pri { get { return mRetCode_Pri; } set { mRetCode_Pri = value; } }
        public eIpReturnStatus RetCode_Sec { get { return mRetCode_Sec; } set { mRetCode_Sec = value; } }
    }
}
