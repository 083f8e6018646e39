using SharedEnums;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// ViewModel for GFX Devices' Logical Resources (DID 45)
    /// Extends MachineControlLogicalResourceViewModel with GFX-specific configuration
    /// </summary>
    public class GfxDevicesLogicalResourceViewModel : MachineControlLogicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return "GFX"; }
        }
        
        /// <summary>
        /// The last argument is 2 here and 1 in the physical view model; the two must stay
        /// different.
        /// </summary>
        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            // Convert index to GFX DID using formula: DIDEncoder(45, 0, 0, 0, index, 2)
            return CPLHelper.DIDEncoder(45, 0, 0, 0, index, 2);
        }
        
        /// <summary>
        /// The shared formatter keeps logical names consistent with the physical list's names.
        /// </summary>
        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return GfxDeviceNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }
        
        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return GfxDeviceNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }
}
