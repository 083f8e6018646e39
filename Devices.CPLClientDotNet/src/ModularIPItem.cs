/*
 * Stores a gateway and a subnet value beside the common handle, status and size header. Each
 * property reads and writes its own field, with no conversion to or from address text.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Gateway and subnet, each packed into a UInt32.
    /// </summary>
    public class ModularIPItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// Nothing here fixes the byte order of the packed address.
        /// </summary>
        private UInt32 m_gateway;
        /// <summary>
        /// Subnet is stored separately from Gateway. Nothing here checks that the two agree, and
        /// both read 0 on a new instance.
        /// </summary>
        private UInt32 m_subnet;

        public UInt32 ItemHandle
        {
            get { return m_itemHandle; }
            set { m_itemHandle = value; }
        }
        public UInt32 NewDataHandle
        {
            get { return m_newDataHandle; }
            set { m_newDataHandle = value; }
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
        /// <summary>
        /// Gateway returns the value exactly as stored, with no byte swapping.
        /// </summary>
        public UInt32 Gateway
        {
            get { return m_gateway; }
            set { m_gateway = value; }
        }
        public UInt32 Subnet
        {
            get { return m_subnet; }
            set { m_subnet = value; }
        }
    }
}
