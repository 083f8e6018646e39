/*
 * Holds one event record made of a clip name and a mark-in point, plus handle, status and size
 * values shaped like those of the other item classes, though no base type ties them together.
 * Every property stores and returns its field unchanged, and ClipName is null until set.
 */
using System;

namespace CplClient
{
    public class ExtDevEventItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt32 m_markInPoint;
        private string m_clipName;
        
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
        public UInt32 MarkInPoint
        {
            get { return m_markInPoint; }
            set { m_markInPoint = value; }
        }
        public String ClipName
        {
            get { return m_clipName; }
            set { m_clipName = value; }
        }
    }
}
