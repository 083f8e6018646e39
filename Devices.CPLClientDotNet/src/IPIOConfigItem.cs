/*
 * Holds one IP input/output configuration entry keyed by IpIndexID. It has mode, payload type, SFP
 * id and a redundancy flag, plus an address, port, Igmpv3_ssm value and return code in both a _Pri
 * and a _Sec copy. Each property maps to one field with no validation, and eIpReturnStatus comes
 * from SharedEnums.
 */
using System;
using SharedEnums;
using System.Runtime.InteropServices;

namespace CplClient
{
    public class IPIOConfigItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mIpIndexID;
        private UInt16 mIpMode;
        private UInt16 mPayloadType;
        /// <summary>
        /// RedundancyEnabled does not gate the _Sec fields; they can be set and read whether it is
        /// true or false.
        /// </summary>
        private bool mRedundancyEnabled;
        private UInt16 mSfpID;
        /// <summary>
        /// Addresses are raw UInt32 values. Nothing here converts them to or from dotted form or
        /// fixes a byte order.
        /// </summary>
        private UInt32 mIpAddress_Pri;
        private UInt32 mIpAddress_Sec;
        /// <summary>
        /// UInt16 covers 0 to 65535, the full port range, so any port fits without a cast.
        /// </summary>
        private UInt16 mIpPort_Pri;
        private UInt16 mIpPort_Sec;
        private UInt32 mIgmpv3_ssm_Pri;
        private UInt32 mIgmpv3_ssm_Sec;
        private eIpReturnStatus mRetCode_Pri;
        private eIpReturnStatus mRetCode_Sec;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 IpIndexID { get { return mIpIndexID; } set { mIpIndexID = value; } }
        public UInt16 IpMode { get { return mIpMode; } set { mIpMode = value; } }
        public UInt16 PayloadType { get { return mPayloadType; } set { mPayloadType = value; } }
        /// <summary>
        /// Marshaled as one byte, like the other bool properties of these items.
        /// </summary>
        public bool RedundancyEnabled { [return: MarshalAs(UnmanagedType.U1)] get { return mRedundancyEnabled; } [param: MarshalAs(UnmanagedType.U1)] set { mRedundancyEnabled = value; } }
        public UInt16 SfpID { get { return mSfpID; } set { mSfpID = value; } }
        public UInt32 IpAddress_Pri { get { return mIpAddress_Pri; } set { mIpAddress_Pri = value; } }
        public UInt32 IpAddress_Sec { get { return mIpAddress_Sec; } set { mIpAddress_Sec = value; } }
        public UInt16 IpPort_Pri { get { return mIpPort_Pri; } set { mIpPort_Pri = value; } }
        public UInt16 IpPort_Sec { get { return mIpPort_Sec; } set { mIpPort_Sec = value; } }
        public UInt32 Igmpv3_ssm_Pri { get { return mIgmpv3_ssm_Pri; } set { mIgmpv3_ssm_Pri = value; } }
        public UInt32 Igmpv3_ssm_Sec { get { return mIgmpv3_ssm_Sec; } set { mIgmpv3_ssm_Sec = value; } }
        public eIpReturnStatus RetCode_Pri { get { return mRetCode_Pri; } set { mRetCode_Pri = value; } }
        public eIpReturnStatus RetCode_Sec { get { return mRetCode_Sec; } set { mRetCode_Sec = value; } }
    }
}
