/*
 * Wraps a single unsigned 32-bit value together with the handle, status and size fields that the
 * other item classes also carry. Every property is a direct pass-through with no checks.
 */
using System;

namespace CplClient
{
    public class UInt32Item
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        /// <summary>
        /// ItemSize is stored separately; it is not computed from Value or kept in step with it.
        /// </summary>
        private UInt16 m_itemSize;
        private UInt32 m_value;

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
        public UInt32 Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
}
