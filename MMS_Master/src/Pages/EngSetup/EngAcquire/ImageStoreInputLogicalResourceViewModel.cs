/*
 * Logical view model for the one image-store input. It maps device IDs to a small index and builds
 * the desired-side device ID from an index. It also names the physical input it is bound to, using
 * the shared input name formatter.
 */
using SharedEnums;
using Devices.CPLClientDotNet;
using Devices.ResourceAcquisition;
using MMS_Master.Properties;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStoreInputLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return Resources.IMAGESTORE_INPUT; }
        }

        #region Implementation

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            // Takes bits 4 to 7 of the ID, so the result is 0 to 15; for example 0x35 gives 3.
            return ((int)deviceID >> 4) & 0xF;
        }

        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            return ConvertDeviceIDToIndex(deviceID);
        }

        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(eImageStoreChannelType.CHANNEL_NA,
                (eImageStoreInputType)index, eEMemLevel.MEM_NA, eImageStoreType.IMAGESTORE_DESIRED);
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            // The logical name is just the device type; the index is ignored.
            return string.Format("{0}", deviceType);
        }

        #endregion

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        public override string PhysicalName
        {
            get 
            {
                // An index of 0 or less means nothing is bound and shows "---"; index 2 shows the
                // IS_INPUT text followed by "-B".
                return PhysicalIndex > 0 ? FormatPhysicalName(Resources.IS_INPUT, PhysicalIndex) : "---"; 
            }
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return ImageStoreInputNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }
}
