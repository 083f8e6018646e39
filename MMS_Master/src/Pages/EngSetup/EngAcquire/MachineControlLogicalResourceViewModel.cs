/*
 * Converts machine control logical entries to and from device IDs, where bits 4 to 11 of the ID
 * carry the index.
 */
using Devices;
using Devices.ResourceAcquisition;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public abstract class MachineControlLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            // The physical index comes from the same bit field as the logical one.
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            const int bitShift = 4;
            const int bitMask = 0xFF;
            return (((int)deviceID >> bitShift) & bitMask);
        }

        /// <summary>
        /// Index 3 gives 0x30 | 0x3E000000 | 2 = 0x3E000032, which decodes back to 3. The low bits
        /// are 2 here and 1 in the physical encoding.
        /// </summary>
        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            const int bitShift = 4;
            const int lowerBit = 2;
            const int upperBit = 0x3E000000;
            return (E_DID)((index <<bitShift) | upperBit | lowerBit);
        }

        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            return ConvertDeviceIDToIndex(deviceID);
        }
    }
}
