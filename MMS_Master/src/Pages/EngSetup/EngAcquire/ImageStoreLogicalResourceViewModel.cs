/*
 * Logical image-store row that names itself through ImageStoreNameFormatter and converts between
 * device IDs and slot indexes; AssignFrom takes its physical index from the item's physical device
 * ID.
 */
using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStoreLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/IS"); }
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return ImageStoreNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return ImageStoreNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            return (int)((((ulong)deviceID >> BitShiftAmount) & 0xDF));
        }

        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            return ConvertDeviceIDToIndex(deviceID);
        }

        /// <summary>
        /// For example, index 3 gives 35 &lt;&lt; 4 = 0x230, which becomes 0x3E000232 after the OR.
        /// If BitShiftAmount is 4, decoding gives 0x3E00023, and the 0xDF mask clears the 32 bit to
        /// return 3.
        /// </summary>
        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            return (E_DID)(((index + 32) << 4) | 0x3E000000 | 0x2);
        }
    }
}
