using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// A physical background generator. Its index is the low four bits of its device ID plus one,
    /// as for the logical generators.
    /// </summary>
    public class BackgroundGeneratorPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        /// <summary>
        /// The device ID the frame reported for this generator; its upper bits name the generator
        /// board.
        /// </summary>
        private E_DID reportedDeviceID = (E_DID)0x13000000;

        public override string DeviceType
        {
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/BGen"); }
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            reportedDeviceID = item.PhysicalDeviceID;
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            return ((int)deviceID & 0xF) + 1;
        }

        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            return (E_DID)(((int)reportedDeviceID & ~0xF) | (index - 1));
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return BackgroundGeneratorNameFormatter.FormatLogicalName(logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return BackgroundGeneratorNameFormatter.FormatPhysicalName(physicalIndex);
        }
    }
}
