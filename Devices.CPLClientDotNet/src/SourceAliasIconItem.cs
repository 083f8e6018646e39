/*
 * Stores an alias ID and a colour number beside the common handle, status and size header. Each
 * value sits behind a plain get/set property with no conversion or check, and a new instance reads
 * 0 in every field.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Links a source alias ID to a colour value held as a UInt16.
    /// </summary>
    public class SourceAliasIconItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt16 m_sourceAliasId;
        /// <summary>
        /// The colour is a raw UInt16 from 0 to 65535, and nothing here splits it into components.
        /// SourceAliasPanelDisplayItem keeps its colour as a string instead.
        /// </summary>
        private UInt16 m_sourceAliasColor;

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
        public UInt16 SourceAliasColor
        {
            get { return m_sourceAliasColor; }
            set { m_sourceAliasColor = value; }
        }
    }
}
