/*
 * Holds one keyframe list entry as independent get/set properties over private fields, with
 * nothing computed, checked or shared between them. A new instance reads 0 for the handles,
 * status, size, time, flags, level and sub-level until each is set.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// One keyframe list entry.
    /// </summary>
    public class KfListItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// Float time with no range check, so negative values or NaN are kept.
        /// </summary>
        private float m_kfTime;
        /// <summary>
        /// Pause and KfDelegated are bytes rather than bools, so values other than 0 and 1 are kept
        /// as given.
        /// </summary>
        private byte m_pause;
        private byte m_kfDelegated;
        /// <summary>
        /// Level and SubLevel are signed and can therefore be negative.
        /// </summary>
        private Int16 m_level;
        private Int16 m_subLevel; 
        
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
        /// <summary>
        /// KfTime returns the float exactly as it was stored. A caller comparing two times must
        /// allow for float rounding, because 0.1f is not exactly one tenth.
        /// </summary>
        public float KfTime
        {
            get { return m_kfTime; }
            set { m_kfTime = value; }
        }
        public byte Pause
        {
            get { return m_pause; }
            set { m_pause = value; }
        }
        public byte KfDelegated
        {
            get { return m_kfDelegated; }
            set { m_kfDelegated = value; }
        }
        public Int16 Level
        {
            get { return m_level; }
            set { m_level = value; }
        }
        public Int16 SubLevel
        {
            get { return m_subLevel; }
            set { m_subLevel = value; }
        }
    }
}
