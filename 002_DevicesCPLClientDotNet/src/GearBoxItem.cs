using System;

namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// This class holds CPL information about a Gearbox item
    /// </summary>
    public class GearBoxItem
    {
        #region Private Members

        /// <summary>
        /// The handle and size fields are 32-bit and 16-bit values; the Id and mode fields are all
        /// 16-bit here, unlike the 32-bit fields in HDRPropertiesItem.
        /// </summary>
        private UInt32 _ItemHandle;
        private UInt32 _NewDataHandle;
        private UInt16 _ItemStatus;
        private UInt16 _ItemSize;
        /// <summary>
        /// 16-bit, so a value above 65535 cannot be stored without truncation by the caller.
        /// </summary>
        private UInt16 _Id;
        private UInt16 _ScalerMode;
        private UInt16 _Mode;
        /// <summary>
        /// Stored raw; no conversion or unit is applied in this class.
        /// </summary>
        private UInt16 _ScalerLineRate;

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
        /// CPL Gearbox ID
        /// </summary>
        public UInt16 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Scaler Mode
        /// </summary>
        public UInt16 ScalerMode
        {
            get { return _ScalerMode; }
            set { _ScalerMode = value; }
        }
        /// <summary>
        /// Mode
        /// </summary>
        public UInt16 Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }
        /// <summary>
        /// Scaler Line Rate
        /// </summary>
        public UInt16 ScalerLineRate
        {
            get { return _ScalerLineRate; }
            set { _ScalerLineRate = value; }
        }

        #endregion
    }
}
