using System;

namespace CplClient
{
    /// <summary>
    /// This class holds CPL information about an HDR Properties item
    /// </summary>
    public class HDRPropertiesItem
    {
        #region Private Members

        /// <summary>
        /// Unlike the other item records, every field after ItemSize is 32-bit, so code that copies
        /// values between these records must not narrow them silently.
        /// </summary>
        private UInt32 _ItemHandle;
        private UInt32 _NewDataHandle;
        private UInt16 _ItemStatus;
        private UInt16 _ItemSize;
        /// <summary>
        /// 16-bit, like the Id of GearBoxItem.
        /// </summary>
        private UInt16 _Id;
        private UInt32 _Mode;
        private UInt32 _ColorSpace;
        /// <summary>
        /// Stored as a raw number with no unit or range applied by this class.
        /// </summary>
        private UInt32 _BitDepth;
        private UInt32 _LUTSelection;
        /// <summary>
        /// The two extra fields carry no meaning defined in this class; they are passed through
        /// unchanged.
        /// </summary>
        private UInt32 _Extra1;
        private UInt32 _Extra2;
        /// <summary>
        /// The device carries it as a number, 1 for true.
        /// </summary>
        private Boolean _DoConversion;

        #endregion

        #region Public Properties

        /// <summary>
        /// CPL Item Handle
        /// </summary>
        public UInt32 ItemHandle
        {
            get { return _ItemHandle; }
            set { _ItemHandle = value; }
        }
        /// <summary>
        /// CPL New Data Handle
        /// </summary>
        public UInt32 NewDataHandle
        {
            get { return _NewDataHandle; }
            set { _NewDataHandle = value; }
        }
        /// <summary>
        /// CPL Item Status
        /// </summary>
        public UInt16 ItemStatus
        {
            get { return _ItemStatus; }
            set { _ItemStatus = value; }
        }
        /// <summary>
        /// CPL Item Size
        /// </summary>
        public UInt16 ItemSize
        {
            get { return _ItemSize; }
            set { _ItemSize = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public UInt16 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Mode
        /// </summary>
        public UInt32 Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }
        /// <summary>
        /// Color Space
        /// </summary>
        public UInt32 ColorSpace
        {
            get { return _ColorSpace; }
            set { _ColorSpace = value; }
        }
        /// <summary>
        /// Bit Depth
        /// </summary>
        public UInt32 BitDepth
        {
            get { return _BitDepth; }
            set { _BitDepth = value; }
        }
        /// <summary>
        /// LUT Selection
        /// </summary>
        public UInt32 LUTSelection
        {
            get { return _LUTSelection; }
            set { _LUTSelection = value; }
        }
        /// <summary>
        /// Extra 1
        /// </summary>
        public UInt32 Extra1
        {
            get { return _Extra1; }
            set { _Extra1 = value; }
        }
        /// <summary>
        /// Extra 2
        /// </summary>
        public UInt32 Extra2
        {
            get { return _Extra2; }
            set { _Extra2 = value; }
        }
        /// <summary>
        /// Do Conversion
        /// </summary>
        public Boolean DoConversion
        {
            get { return _DoConversion; }
            set { _DoConversion = value; }
        }

        #endregion
    }
}
