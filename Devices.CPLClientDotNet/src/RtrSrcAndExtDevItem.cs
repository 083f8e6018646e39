/*
 * Pairs a router source (an index, a name and a validity byte) with an external device ID and
 * type, alongside the usual handle, status and size values. The properties only store and return
 * their fields. Nothing checks that the device fields are set when the source is marked valid, or
 * the reverse.
 */
using System;

namespace CplClient
{
    public class RtrSrcAndExtDevItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private byte m_validRtrSrc;
        private UInt16 m_extDevID;
        private UInt16 m_extDevType;
        /// <summary>
        /// RtrSrcIndex is a signed int while the device fields are UInt16, so the index can hold
        /// negative values that the device fields cannot.
        /// </summary>
        private int m_rtrSrcIndex;
        private string m_rtrSrcName;
        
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
        public byte ValidRtrSrc
        {
            get { return m_validRtrSrc; }
            set { m_validRtrSrc = value; }
        }
        public UInt16 ExtDevID
        {
            get { return m_extDevID; }
            set { m_extDevID = value; }
        }
        public UInt16 ExtDevType
        {
            get { return m_extDevType; }
            set { m_extDevType = value; }
        }
        public int RtrSrcIndex
        {
            get { return m_rtrSrcIndex; }
            set { m_rtrSrcIndex = value; }
        }
        public String RtrSrcName
        {
            get { return m_rtrSrcName; }
            set { m_rtrSrcName = value; }
        }
    }
}
