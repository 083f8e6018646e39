/*
 * Holds the version and network details reported for one control point. Each property reads and
 * writes its own private field, with no parsing, formatting or checks. The version, build date,
 * name and build time stamp are strings; the type, status, ID and board version are UInt16; and
 * the IP address, gateway, mask, board ID and handles are UInt32. A new instance reads 0 for the
 * numbers and null for the strings.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Version and network details for one control point; every value is stored exactly as it is
    /// assigned.
    /// </summary>
    public class VersionItem
    {
        /// <summary>
        /// The four string fields stay null until they are set.
        /// </summary>
        private String m_swVersion;
        /// <summary>
        /// BuildDate and BuildTimeStamp are separate strings. Nothing here keeps them consistent or
        /// parses either one into a date.
        /// </summary>
        private String m_buildDate;
        private String m_cpName;
        private String m_buildTimeStamp;
        /// <summary>
        /// ControlPointType is a raw UInt16, with no set of allowed type codes defined here.
        /// </summary>
        private UInt16 m_cpTypeID;
        /// <summary>
        /// The address, gateway and mask are each packed into one UInt32, and nothing here fixes
        /// their byte order.
        /// </summary>
        private UInt32 m_cpIPAddress;
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// ControlPointStatus is stored as given and is separate from ItemStatus, though both are
        /// UInt16.
        /// </summary>
        private UInt16 m_cpStatus;
        private UInt32 m_defaultGateway;
        private UInt32 m_subnetMask;
        private UInt16 m_cpuBoardVersion;
        /// <summary>
        /// ControlPointId is a UInt16, from 0 to 65535, and is not derived from ControlPointName or
        /// the IP address.
        /// </summary>
        private UInt16 m_cpid;
        /// <summary>
        /// CpuBoardID is UInt32 while CpuBoardVersion is UInt16, so a board version above 65535
        /// cannot be held.
        /// </summary>
        private UInt32 m_cpuBoardID;

        public String SWVersion
        {
            get { return m_swVersion; }
            set  { m_swVersion = value; }
        }
        public String BuildDate
        {
            get { return m_buildDate; }
            set { m_buildDate = value; }
        }
        public String ControlPointName
        {
            get { return m_cpName; }
            set { m_cpName = value; }
        }
        public String BuildTimeStamp
        {
            get { return m_buildTimeStamp; }
            set { m_buildTimeStamp = value; }
        }
        public UInt16 ControlPointType
        {
            get { return m_cpTypeID; }
            set { m_cpTypeID = value; }
        }
        public UInt32 ControlPointIPAddress
        {
            get { return m_cpIPAddress; }
            set { m_cpIPAddress = value; }
        }
        public UInt32 ItemHandle
        {
            get { return m_itemHandle; }
            set { m_itemHandle = value; }
        }
        public UInt32 NextItemHandle
        {
            get { return m_nextItemHandle; }
            set { m_nextItemHandle = value; }
        }
        public UInt16 ItemStatus
        {
            get { return m_itemStatus; }
            set { m_itemStatus = value; }
        }
        public UInt16 ItemSize
        {
            get { return m_itemSize; }
            set { m_itemSize = value; }
        }
        public UInt16 ControlPointStatus
        {
            get { return m_cpStatus; }
            set { m_cpStatus = value; }
        }
        public UInt32 DefaultGateway
        {
            get { return m_defaultGateway; }
            set { m_defaultGateway = value; }
        }
        public UInt32 SubnetMask
        {
            get { return m_subnetMask; }
            set { m_subnetMask = value; }
        }
        public UInt16 CpuBoardVersion
        {
            get { return m_cpuBoardVersion; }
            set { m_cpuBoardVersion = value; }
        }
        public UInt16 ControlPointId
        {
            get { return m_cpid; }
            set { m_cpid = value; }
        }
        public UInt32 CpuBoardID
        {
            get { return m_cpuBoardID; }
            set { m_cpuBoardID = value; }
        }
    }
}
