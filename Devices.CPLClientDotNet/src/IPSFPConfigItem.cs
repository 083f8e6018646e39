/*
 * Holds the network settings of one SFP, keyed by SfpID. Local IP, subnet mask and gateway each
 * come in a _Pri and a _Sec copy, with a return code for each side. Each property reads or writes
 * one field, and nothing checks that an address lies within its mask's subnet.
 */
using System;
using SharedEnums;

namespace CplClient
{
    public class IPSFPConfigItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mSfpID;
        /// <summary>
        /// Addresses, masks and gateways are raw UInt32 values with no conversion or byte-order
        /// handling here, and each defaults to zero.
        /// </summary>
        private UInt32 mLocalIP_Pri;
        private UInt32 mLocalIP_Sec;
        private UInt32 mSubnetMask_Pri;
        private UInt32 mSubnetMask_Sec;
        private UInt32 mGateway_Pri;
        private UInt32 mGateway_Sec;
        /// <summary>
        /// The two return codes are separate, so one side can report a result while the other still
        /// holds the default zero value.
        /// </summary>
        private eIpReturnStatus mRetCode_Pri;
        private eIpReturnStatus mRetCode_Sec;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 SfpID { get { return mSfpID; } set { mSfpID = value; } }
        public UInt32 LocalIP_Pri { get { return mLocalIP_Pri; } set { mLocalIP_Pri = value; } }
        public UInt32 LocalIP_Sec { get { return mLocalIP_Sec; } set { mLocalIP_Sec = value; } }
        public UInt32 SubnetMask_Pri { get { return mSubnetMask_Pri; } set { mSubnetMask_Pri = value; } }
        public UInt32 SubnetMask_Sec { get { return mSubnetMask_Sec; } set { mSubnetMask_Sec = value; } }
        public UInt32 Gateway_Pri { get { return mGateway_Pri; } set { mGateway_Pri = value; } }
        public UInt32 Gateway_Sec { get { return mGateway_Sec; } set { mGateway_Sec = value; } }
        public eIpReturnStatus RetCode_Pri { get { return mRetCode_Pri; } set { mRetCode_Pri = value; } }
        public eIpReturnStatus RetCode_Sec { get { return mRetCode_Sec; } set { mRetCode_Sec = value; } }
    }
}
