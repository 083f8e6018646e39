/*
 * Holds display settings for one source alias: its ID, an invert byte and a colour string, with
 * handle, status and size values beside them. Every member is a plain get/set pair with no
 * validation.
 */
using System;

namespace CplClient
{
    public class SourceAliasPanelDisplayItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt16 m_sourceAliasId;
        private byte m_invert;
        /// <summary>
        /// The colour is kept as free text. This class does not parse or check its format, and it
        /// is null until assigned.
        /// </summary>
        private string m_sourceAliasColor;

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
        public byte Invert
        {
            get { return m_invert; }
            set { m_invert = value; }
        }
        public String SourceAliasColor
        {
            get { return m_sourceAliasColor; }
            set { m_sourceAliasColor = value; }
        }
    }
}
