/*
 * Holds one physical resource entry through plain properties with no checks: a UInt16 id, state
 * and version, a UInt32 device id, and a name.
 */
using System;

namespace CplClient
{
    public class PhysicalResourceItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mResourceID;
        private UInt16 mResourceState;
        /// <summary>
        /// DeviceID is UInt32 while ResourceID is UInt16, so their ranges differ: up to 4294967295
        /// for DeviceID and 65535 for ResourceID.
        /// </summary>
        private UInt32 mDeviceID;
        /// <summary>
        /// ResourceVersion is a plain number here, and no comparison or ordering of versions is
        /// done.
        /// </summary>
        private UInt16 mResourceVersion;
        /// <summary>
        /// ResourceName starts as null until assigned.
        /// </summary>
        private String mResourceName;


        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 ResourceID { get { return mResourceID; } set { mResourceID = value; } }
        public UInt16 ResourceState { get { return mResourceState; } set { mResourceState = value; } }
        public UInt32 DeviceID { get { return mDeviceID; } set { mDeviceID = value; } }
        public UInt16 ResourceVersion { get { return mResourceVersion; } set { mResourceVersion = value; } }
        public String ResourceName { get { return mResourceName; } set { mResourceName = value; } }
    }
}
