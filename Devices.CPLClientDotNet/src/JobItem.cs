/*
 * Describes one job as a flat bag of settable values: image IDs, activity and state codes, rates,
 * an element count, progress, metadata, a clip length and four strings. Each property is a bare
 * pass-through to its private field, so the class neither derives nor checks anything. Keeping
 * fields such as ImageID and FromImageID consistent is left to whoever fills the object.
 */
using System;

namespace CplClient
{
    public class JobItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_newDataHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        private UInt32 m_imageID;
        private UInt32 m_fromImageID;
        private UInt32 m_activity;
        private UInt32 m_state;
        private UInt32 m_lineRate;
        private UInt32 m_frameRate;
        private UInt32 m_elements;
        /// <summary>
        /// Progress is a float, unlike the integer fields around it. No range is enforced, so
        /// values on any scale, or NaN, are kept as given.
        /// </summary>
        private float m_progress;
        private UInt32 m_metadata;
        /// <summary>
        /// ClipLength is only 16 bits wide, so it tops out at 65535 while the neighbouring counts
        /// are UInt32. Narrowing 70000 into it with an explicit cast leaves 4464.
        /// </summary>
        private UInt16 m_clipLength; 
        /// <summary>
        /// All four strings default to null, so readers must handle an unset Path, User, Pass or
        /// Desc.
        /// </summary>
        private string m_path;
        private string m_user;
        /// <summary>
        /// The password text is held in an ordinary string field and Pass returns it as is.
        /// </summary>
        private string m_pass;
        private string m_desc;
        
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
        public UInt32 ImageID
        {
            get { return m_imageID; }
            set { m_imageID = value; }
        }
        public UInt32 FromImageID
        {
            get { return m_fromImageID; }
            set { m_fromImageID = value; }
        }
        public UInt32 Activity
        {
            get { return m_activity; }
            set { m_activity = value; }
        }
        public UInt32 State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        public UInt32 LineRate
        {
            get { return m_lineRate; }
            set { m_lineRate = value; }
        }
        public UInt32 FrameRate
        {
            get { return m_frameRate; }
            set { m_frameRate = value; }
        }
        public UInt32 Elements
        {
            get { return m_elements; }
            set { m_elements = value; }
        }
        public float Progress
        {
            get { return m_progress; }
            set { m_progress = value; }
        }
        public UInt32 Metadata
        {
            get { return m_metadata; }
            set { m_metadata = value; }
        }
        public UInt16 ClipLength
        {
            get { return m_clipLength; }
            set { m_clipLength = value; }
        }
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }
        public string User
        {
            get { return m_user; }
            set { m_user = value; }
        }
        public string Pass
        {
            get { return m_pass; }
            set { m_pass = value; }
        }
        public string Desc
        {
            get { return m_desc; }
            set { m_desc = value; }
        }
    }
}
