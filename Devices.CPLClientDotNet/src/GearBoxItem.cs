using System;
using SharedEnums;

namespace CplClient
{
    /// <summary>
    /// This class holds CPL information about a Gearbox item
    /// </summary>
    public class GearBoxItem
    {
        #region Private Members

        /// <summary>
        /// The handle and size fields are 32-bit and 16-bit values; the Id and mode fields are enums
        /// over 16-bit numbers, unlike the 32-bit fields in HDRPropertiesItem.
        /// </summary>
        private UInt32 _ItemHandle;
        private UInt32 _NewDataHandle;
        private UInt16 _ItemStatus;
        private UInt16 _ItemSize;
        /// <summary>
        /// A number without a named member is kept as it is.
        /// </summary>
        private eGearBoxID _Id;
        private eScalerModeID _ScalerMode;
        private eGearBoxMode _Mode;
        /// <summary>
        /// Stored as given; no conversion or unit is applied in this class.
        /// </summary>
        private eScalerLineRate _ScalerLineRate;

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
        public eGearBoxID Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Scaler Mode
        /// </summary>
        public eScalerModeID ScalerMode
        {
            get { return _ScalerMode; }
            set { _ScalerMode = value; }
        }
        /// <summary>
        /// Mode
        /// </summary>
        public eGearBoxMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }
        /// <summary>
        /// Scaler Line Rate
        /// </summary>
        public eScalerLineRate ScalerLineRate
        {
            get { return _ScalerLineRate; }
            set { _ScalerLineRate = value; }
        }

        #endregion
    }
}
