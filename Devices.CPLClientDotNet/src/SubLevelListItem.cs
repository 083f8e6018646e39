/*
 * Holds one sub-level list entry as plain get/set properties over private fields, with no state
 * shared between them and nothing computed. DefinableSubLevelItem carries the same fields plus a
 * state value, and neither type converts to the other, so a copy between them must set each
 * property by hand.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// One sub-level entry, identified by its type and ID.
    /// </summary>
    public class SubLevelListItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// SubLevelType and SubLevelID are unsigned 16-bit, from 0 to 65535, and nothing here keeps
        /// type and ID pairs unique across entries.
        /// </summary>
        private UInt16 m_subLevelType;
        private UInt16 m_subLevelID;
        /// <summary>
        /// Signed, unlike the unsigned type and ID fields.
        /// </summary>
        private Int16 m_eMemLevel;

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
        public UInt16 SubLevelType
        {
            get { return m_subLevelType; }
            set { m_subLevelType = value; }
        }
        public UInt16 SubLevelID
        {
            get { return m_subLevelID; }
            set { m_subLevelID = value; }
        }
        public Int16 EMemLevel
        {
            get { return m_eMemLevel; }
            set { m_eMemLevel = value; }
        }
    }
}
