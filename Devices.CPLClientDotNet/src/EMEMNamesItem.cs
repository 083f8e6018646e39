/*
 * Carries one named entry: a register ID, a name and a comment, together with handle, status and
 * size values, all as plain read/write properties with no checks. Nothing here relates ItemHandle
 * to NextItemHandle or checks ItemSize against the string lengths, and both strings stay null
 * until assigned.
 */
using System;

namespace CplClient
{
    public class EMEMNamesItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt32 m_registerId;
        /// <summary>
        /// Validity is kept as a byte rather than a bool, so any value from 0 to 255 can be stored,
        /// and this class gives none of them a meaning.
        /// </summary>
        private byte m_isValid;
        private string m_eMemName;
        private string m_eMemComment;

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
        public UInt32 RegisterID
        {
            get { return m_registerId; }
            set { m_registerId = value; }
        }
        public byte isValid
        {
            get { return m_isValid; }
            set { m_isValid = value; }
        }
        public string eMEMName
        {
            get { return m_eMemName; }
            set { m_eMemName = value; }
        }
        public string eMEMComment
        {
            get { return m_eMemComment; }
            set { m_eMemComment = value; }
        }
    }
}
