/*
 * Each property reads and writes exactly one private field, so assigning PhysicalDID leaves
 * LogicalDID and AcquireState as they were. A new instance reads 0 in all seven fields.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Pairs a physical and a logical DID with an acquire state; the values are stored unchecked.
    /// </summary>
    public class SuitePhysItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt32 m_physicalDID;
        /// <summary>
        /// AcquireState is a full UInt32 with no set of allowed codes defined here, so any value up
        /// to 4294967295 is kept.
        /// </summary>
        private UInt32 m_acquireState;
        /// <summary>
        /// Nothing here requires LogicalDID to differ from PhysicalDID; equal values are stored as
        /// given.
        /// </summary>
        private UInt32 m_logicalDID;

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
        public UInt32 PhysicalDID
        {
            get { return m_physicalDID; }
            set { m_physicalDID = value; }
        }
        public UInt32 AcquireState
        {
            get { return m_acquireState; }
            set { m_acquireState = value; }
        }
        public UInt32 LogicalDID
        {
            get { return m_logicalDID; }
            set { m_logicalDID = value; }
        }
    }
}
