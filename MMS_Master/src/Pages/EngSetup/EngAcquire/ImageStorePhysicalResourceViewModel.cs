/*
 * Physical image-store row: AssignFrom fills both the logical and the physical index from the
 * item's device IDs, and the physical name carries a text for the board's state.
 */
using System.Collections.Generic;
using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStorePhysicalResourceViewModel : PhysicalResourceViewModel
    {
        /// <summary>
        /// Only NotPresent and WrongOptions add visible localized text, and every other listed
        /// state adds an empty string. A BoardState missing from this table makes
        /// FormatPhysicalName throw KeyNotFoundException. The table is built per instance, so the
        /// strings are looked up at construction.
        /// </summary>
        private Dictionary<ePhysicalResourceState, string> stateDic = new Dictionary<ePhysicalResourceState, string>
        {
            {ePhysicalResourceState.Unknown, string.Empty},
            {ePhysicalResourceState.NotPresent, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/NotPresent")},
            {ePhysicalResourceState.WrongOptions, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/NotLicensed")},
            {ePhysicalResourceState.OK, string.Empty},
            {ePhysicalResourceState.Locked, string.Empty},
            {ePhysicalResourceState.Initializing, string.Empty},
            {ePhysicalResourceState.Failed, string.Empty},
            {ePhysicalResourceState.IncompatibleFirmware, string.Empty}
        };

        public override string DeviceType
        {
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/IS"); }
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            // The mask keeps the low byte without its 32 bit, so with a shift of 4, indexes 0 to
            // 31 encoded below round-trip.
            return (int)((((ulong)deviceID >> BitShiftAmount) & 0xDF));
        }

        protected override E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            // Differs from the logical ID only in the low bits, 0x1 instead of 0x2, which a shift
            // of 4 discards when decoding.
            return (E_DID)(((index + 32) << 4) | 0x3E000000 | 0x1);
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return ImageStoreNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            // For example, a NotPresent board shows the formatted physical name, then a space,
            // then the localized not-present text.
            return string.Format("{0} {1}", ImageStoreNameFormatter.FormatPhysicalName(deviceType, physicalIndex), stateDic[BoardState]);
        }
    }
}
