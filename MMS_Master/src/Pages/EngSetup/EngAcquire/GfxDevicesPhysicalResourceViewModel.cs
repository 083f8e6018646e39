using System;
using SharedEnums;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// ViewModel for GFX Devices' Physical Resources (DID 45)
    /// Extends MachineControlPhysicalResourceViewModel with GFX-specific configuration
    /// </summary>
    public class GfxDevicesPhysicalResourceViewModel : MachineControlPhysicalResourceViewModel
    {
        private string userDefinedName;
        
        /// <summary>
        /// Constructor for GFX Devices physical resource view model
        /// </summary>
        public GfxDevicesPhysicalResourceViewModel()
        {
        }
        
        public override string DeviceType
        {
            get { return "GFX"; }
        }
        
        /// <summary>
        /// User-defined name for the graphics card
        /// </summary>
        public string UserDefinedName
        {
            get { return userDefinedName; }
            set
            {
                // String inequality compares text, so assigning equal text, or null over null,
                // raises no UserDefinedName change notification.
                if (userDefinedName != value)
                {
                    userDefinedName = value;
                    OnPropertyChanged("UserDefinedName");
                }
            }
        }
        
        /// <summary>
        /// Only the last argument differs from the logical view model, which passes 2 where this
        /// passes 1, so the same index yields a separate physical DID.
        /// </summary>
        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            // Convert index to GFX DID using formula: DIDEncoder(45, 0, 0, 0, index, 1)
            return CPLHelper.DIDEncoder(45, 0, 0, 0, index, 1);
        }
        
        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return GfxDeviceNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }
        
        /// <summary>
        /// Both view models use GfxDeviceNameFormatter, so physical and logical lists format names
        /// the same way.
        /// </summary>
        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return GfxDeviceNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }
}
