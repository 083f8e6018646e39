/*
 * Carries one image or clip record as plain properties, each reading and writing its own private
 * field with nothing computed. The record has four parts: the list header of handle, next handle,
 * status and size; the image format values of components, line and frame rates, fence size, freeze
 * mode, key shaped flag and state; clip timing held as signed 32-bit values; and a name string. A
 * new instance reads zero for every numeric field and null for the name until each is assigned.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Holds one stored image or clip record as plain fields; no setter checks ranges or keeps one
    /// field consistent with another.
    /// </summary>
    public class ImageMetaItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;

        /// <summary>
        /// ImageID is unsigned 32-bit, so it ranges from 0 to 4294967295 and starts at 0 on a new
        /// instance.
        /// </summary>
        private UInt32 m_imageid;
        private UInt16 m_imageComponents;
        private UInt16 m_imageLineRate;
        private UInt16 m_imageFrameRate;
        /// <summary>
        /// These byte fields each hold 0 to 255. An unchecked cast from a larger int keeps only the
        /// low byte, so 300 becomes 44.
        /// </summary>
        private byte m_fencesize;
        private byte m_freezemode;
        private byte m_wchshaped;
        private byte m_state;
        /// <summary>
        /// The lengths, marks, offsets and loop fields are signed 32-bit, so they can hold negative
        /// values, and none is checked against ClipLength.
        /// </summary>
        private Int32 m_clipLength;
        private Int32 m_videoLength;
        private Int32 m_keyLength;
        private Int32 m_audioLength;
        /// <summary>
        /// MarkIn, MarkOut and MarkThumb are kept separately, so nothing here ensures that MarkIn
        /// is at most MarkOut or that MarkThumb lies between them.
        /// </summary>
        private Int32 m_markIn;
        private Int32 m_markOut;
        private Int32 m_markThumb;
        /// <summary>
        /// KeyOffset and AudioOffset are signed, so an offset of -5 is stored as given rather than
        /// wrapping.
        /// </summary>
        private Int32 m_keyOffset;
        private Int32 m_audioOffset;
        /// <summary>
        /// LoopFrom, LoopTo and LoopCount are independent of one another. For example, LoopFrom 50
        /// with LoopTo 10 is stored unchanged, and so is a LoopCount of 0 or -1.
        /// </summary>
        private Int32 m_loopFrom;
        private Int32 m_loopTo;
        private Int32 m_loopCount;
        /// <summary>
        /// Stays null until ImageName is set.
        /// </summary>
        private string m_name;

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
        public UInt32 ImageID
        {
            get { return m_imageid; }
            set { m_imageid = value; }
        }

        public UInt16 ImageComponents
        {
            get { return m_imageComponents; }
            set { m_imageComponents = value; }
        }
        public UInt16 ImageLineRate
        {
            get { return m_imageLineRate; }
            set { m_imageLineRate = value; }
        }
        public UInt16 ImageFrameRate
        {
            get { return m_imageFrameRate; }
            set { m_imageFrameRate = value; }
        }
        public byte FenceSize
        {
            get { return m_fencesize; }
            set { m_fencesize = value; }
        }
        public byte FreezeMode
        {
            get { return m_freezemode; }
            set { m_freezemode = value; }
        }
        /// <summary>
        /// Reads and writes the m_wchshaped field.
        /// </summary>
        public byte KeyShaped
        {
            get { return m_wchshaped; }
            set { m_wchshaped = value; }
        }
        public byte State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        public Int32 ClipLength
        {
            get { return m_clipLength; }
            set { m_clipLength = value; }
        }
        public Int32 VideoLength
        {
            get { return m_videoLength; }
            set { m_videoLength = value; }
        }
        public Int32 KeyLength
        {
            get { return m_keyLength; }
            set { m_keyLength = value; }
        }
        public Int32 AudioLength
        {
            get { return m_audioLength; }
            set { m_audioLength = value; }
        }
        public Int32 MarkIn
        {
            get { return m_markIn; }
            set { m_markIn = value; }
        }
        public Int32 MarkOut
        {
            get { return m_markOut; }
            set { m_markOut = value; }
        }
        public Int32 MarkThumb
        {
            get { return m_markThumb; }
            set { m_markThumb = value; }
        }
        public Int32 KeyOffset
        {
            get { return m_keyOffset; }
            set { m_keyOffset = value; }
        }

        public Int32 AudioOffset
        {
            get { return m_audioOffset; }
            set { m_audioOffset = value; }
        }

        public Int32 LoopFrom
        {
            get { return m_loopFrom; }
            set { m_loopFrom = value; }
        }
        public Int32 LoopTo
        {
            get { return m_loopTo; }
            set { m_loopTo = value; }
        }
        public Int32 LoopCount
        {
            get { return m_loopCount; }
            set { m_loopCount = value; }
        }
        /// <summary>
        /// ImageName returns whatever string reference was last assigned, including null or empty,
        /// with no trimming.
        /// </summary>
        public string ImageName
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }
}
