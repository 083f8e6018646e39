/*
 * Holds one logical DID with its desired value and an index, beside the common handle, status and
 * size header. Every property reads and writes its own private field, with no checks or derived
 * values.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// A logical DID and its desired state.
    /// </summary>
    public class SuiteDesiredDevItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// LogicalDID is unsigned 32-bit, so it ranges from 0 to 4294967295 and reads 0 on a new
        /// instance.
        /// </summary>
        private UInt32 m_logicalDID;
        /// <summary>
        /// IsDesired is a full UInt32 rather than a flag, so any value is kept.
        /// </summary>
        private UInt32 m_isDesired;
        /// <summary>
        /// Index is a signed Int32, so -1 or any other negative value is stored as given, unlike
        /// the unsigned LogicalDID.
        /// </summary>
        private Int32 m_index;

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
        public UInt32 LogicalDID
        {
            get { return m_logicalDID; }
            set { m_logicalDID = value; }
        }
        public UInt32 IsDesired
        {
            get { return m_isDesired; }
            set { m_isDesired = value; }
        }
        public Int32 Index
        {
            get { return m_index; }
            set { m_index = value; }
        }
    }
}
