/*
 * Physical view model for one image-store input. It reads its logical and physical indexes from
 * bits 4 to 7 of the assignment's device IDs, builds the resource-side device ID from an index,
 * and names itself with the shared letter format.
 */
using SharedEnums;
using Devices.CPLClientDotNet;
using Devices.ResourceAcquisition;
using MMS_Master.Properties;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStoreInputPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return Resources.IS_INPUT; }
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);

            // Both indexes use the same bit field, so a physical ID of 0x20 gives PhysicalIndex 2
            // and a name ending in "-B".
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        #region Implementation

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            return ((int)deviceID >> 4) & 0xF;
        }

        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.CHANNEL_NA,
                (eImageStoreInputType)index, eEMemLevel.MEM_NA, eImageStoreType.IMAGESTORE_RESOURCE);
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            // Always the fixed image-store input text, whatever the arguments.
            return Resources.IMAGESTORE_INPUT;
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return string.Format("{0}", ImageStoreInputNameFormatter.FormatPhysicalName(deviceType, physicalIndex));
        }

        #endregion

    }
}
