/*
 * Ties a source alias ID to an array of 16-bit rule values, alongside handle, status and size
 * fields, all with plain get/set access.
 */
using System;

namespace CplClient
{
    public class SourceRulesElement
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt16 m_sourceAliasId;
        /// <summary>
        /// The array starts with eight zeroed entries. The getter hands out this same array, so
        /// writing RulesAr[i] changes this object, and the setter swaps in any array, of any length
        /// or null, without checks.
        /// </summary>
        private UInt16[] m_rulesAr = new UInt16[8];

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
        public UInt16 SourceAliasID
        {
            get { return m_sourceAliasId; }
            set { m_sourceAliasId = value; }
        }
        public UInt16[] RulesAr
        {
            get { return m_rulesAr; }
            set { m_rulesAr = value; }
        }
    }
}
