/*
 * Fills machine control physical entries from an assignment item by decoding both indexes from
 * bits 4 to 11 of each device ID, and encodes an index back into a physical ID.
 */
using Devices;
using Devices.ResourceAcquisition;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public abstract class MachineControlPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            // Both IDs use the same field, so a physical ID of 0x3E000041 gives index 4.
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            const int bitShift = 4;
            const int bitMask = 0xFF;
            return (((int)deviceID >>bitShift) & bitMask);
        }

        /// <summary>
        /// Index 2 gives 0x3E000021, which decodes back to 2. An index above 255 loses its upper
        /// bits when decoded.
        /// </summary>
        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            const int bitShift = 4;
            const int lowerBit = 1;
            const int upperBit = 0x3E000000;
            return (E_DID)((index << bitShift) | upperBit | lowerBit);
        }
    }
}
