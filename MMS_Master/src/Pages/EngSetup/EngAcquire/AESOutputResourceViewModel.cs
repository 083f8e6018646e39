/*
 * Presents the single AES output as one logical and one physical resource. Both are pinned to
 * index 1, whatever the assignment item says. Their device IDs come from CPLHelper with the index
 * ignored, and both name themselves through AESOutputNameFormatter, so the two views show matching
 * names.
 */
using Devices;
using Devices.ResourceAcquisition;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The one logical AES output (Slapshot), the image store's AES logical device.
    /// </summary>
    public class AESOutputLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return "AES"; }
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            // This runs after the base assignment, so it overrides whatever index the base derived
            // from the item.
            PhysicalIndex = 1;
        }

        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            // Every device ID maps to index 1.
            return 1;
        }

        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            // The index is ignored, so every index yields the one AES logical ID.
            return CPLHelper.EncodeDIDImageAESLogical();
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return AESOutputNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return AESOutputNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }

    /// <summary>
    /// The one physical AES output, the image store's AES manager.
    /// </summary>
    public class AESOutputPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return "AES"; }
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            // Both indexes are forced to 1 after the base assignment, whatever the item reported.
            LogicalIndex = 1;
            PhysicalIndex = 1;
        }

        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            // The index is ignored, and the physical ID is always the AES one from CPLHelper.
            return CPLHelper.EncodeDIDAESPhysical();
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return AESOutputNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return AESOutputNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }
}
