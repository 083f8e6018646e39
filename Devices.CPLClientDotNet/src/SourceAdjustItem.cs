/*
 * Holds the colour adjustment settings reported for one source alias. These are enable flags, plus
 * gain, lift and gamma for each of red, green and blue, and gain and offset for each of luma, Cb
 * and Cr. Every property reads and writes its own private field, with nothing computed or clamped
 * and no flag gating a value. A caller reads or writes each setting separately, in any order.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Colour adjustment values for the source that SourceAliasID names.
    /// </summary>
    public class SourceAdjustItem
    {
        private UInt32 m_itemHandle;
        private UInt32 m_nextItemHandle;
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// SourceAliasID is unsigned 16-bit, from 0 to 65535, and nothing here checks it against
        /// any list of aliases.
        /// </summary>
        private UInt16 m_sourceAliasId;
        /// <summary>
        /// The flag fields are bytes, so each holds any value from 0 to 255, not only 0 or 1.
        /// </summary>
        private byte m_isUncalibrated;
        private byte m_isEnabled;
        /// <summary>
        /// VideoProcEnabled and the three channel flags are stored apart from the float values.
        /// Setting RedEnabled to 0 leaves RedGain, RedLift and RedGamma as they were.
        /// </summary>
        private byte m_videoProcEnabled;
        private byte m_redEnabled;
        private byte m_grnEnabled;
        private byte m_bluEnabled;
        /// <summary>
        /// The gain, lift, gamma and offset fields start at 0.0f, so a new item reads as all-zero
        /// adjustments until each field is assigned.
        /// </summary>
        private float m_redGain;
        /// <summary>
        /// Red, green and blue each have gain, lift and gamma fields, nine floats in all, and these
        /// accept NaN, infinities and negatives unchanged.
        /// </summary>
        private float m_redLift;
        private float m_redGamma;
        private float m_grnGain;
        private float m_grnLift;
        private float m_grnGamma;
        private float m_bluGain;
        private float m_bluLift;
        private float m_bluGamma;
        /// <summary>
        /// Luma, Cb and Cr each have a gain and an offset, giving six more floats that are
        /// independent of the RGB set above.
        /// </summary>
        private float m_lumaGain;
        private float m_lumaOffset;
        private float m_cbGain;
        private float m_cbOffset;
        private float m_crGain;
        private float m_crOffset;
        
        public UInt32 ItemHandle
        {
            get { return m_itemHandle; }
            set { m_itemHandle = value; }
        }
        public UInt32 NextItemHandle
        {
            get { return m_nextItemHandle; }
            // NextItemHandle is stored as given; nothing here follows it or checks it against
            // ItemHandle.
            set { m_nextItemHandle = value;}
        }
        public UInt16 ItemStatus
        {
            get { return m_itemStatus; }
            set { m_itemStatus = value; }
        }
        public UInt16 ItemSize
        {
            get{ return m_itemSize; }
            set { m_itemSize = value; }
        }
        public UInt16 SourceAliasID
        {
            get { return m_sourceAliasId; }
            set { m_sourceAliasId = value; }
        }
        /// <summary>
        /// IsUncalibrated and IsEnabled are separate bytes, so both can be 1 at once, and neither
        /// changes any other field.
        /// </summary>
        public byte IsUncalibrated
        {
            get { return m_isUncalibrated; }
            set { m_isUncalibrated = value; }
        }
        public byte IsEnabled
        {
            get { return m_isEnabled; }
            set { m_isEnabled = value; }
        }
        public byte VideoProcEnabled
        {
            get { return m_videoProcEnabled; }
            set { m_videoProcEnabled = value; }
        }
        public byte RedEnabled
        {
            get { return m_redEnabled; }
            set { m_redEnabled = value; }
        }
        public byte GrnEnabled
        {
            get { return m_grnEnabled; }
            set { m_grnEnabled = value; }
        }
        public byte BluEnabled
        {
            get { return m_bluEnabled; }
            set { m_bluEnabled = value; }
        }
        /// <summary>
        /// RedGain returns the stored float bit for bit. On a new item it reads 0.0f, so an
        /// unassigned gain and a gain set to zero cannot be told apart here.
        /// </summary>
        public float RedGain
        {
            get { return m_redGain; }
            set { m_redGain = value; }
        }
        public float RedLift
        {
            get { return m_redLift; }
            set { m_redLift = value; }
        }
        public float RedGamma
        {
            get { return m_redGamma; }
            set { m_redGamma = value; }
        }
        public float GrnGain
        {
            get { return m_grnGain; }
            set { m_grnGain = value; }
        }
        public float GrnLift
        {
            get { return m_grnLift; }
            set { m_grnLift = value; }
        }
        public float GrnGamma
        {
            get { return m_grnGamma; }
            set { m_grnGamma = value; }
        }
        public float BluGain
        {
            get { return m_bluGain; }
            set { m_bluGain = value; }
        }
        public float BluLift
        {
            get { return m_bluLift; }
            set { m_bluLift = value; }
        }
        public float BluGamma
        {
            get { return m_bluGamma; }
            set { m_bluGamma = value; }
        }
        public float LumaGain
        {
            get { return m_lumaGain; }
            set { m_lumaGain = value; }
        }
        public float LumaOffset
        {
            get { return m_lumaOffset; }
            set { m_lumaOffset = value; }
        }
        public float CbGain
        {
            get { return m_cbGain; }
            set { m_cbGain = value; }
        }
        public float CbOffset
        {
            get { return m_cbOffset; }
            set { m_cbOffset = value; }
        }
        public float CrGain
        {
            get { return m_crGain; }
            set { m_crGain = value; }
        }
        public float CrOffset
        {
            get { return m_crOffset; }
            set { m_crOffset = value; }
        }
    }
}
