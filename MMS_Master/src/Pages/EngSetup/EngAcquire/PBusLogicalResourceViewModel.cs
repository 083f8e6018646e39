/*
 * Logical PBus row that converts between packed PBus device IDs and one-based indices, and formats
 * its names with PBusNameFormatter.
 */
using System.Windows;

using MMS_Master.Localization;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public class PBusLogicalResourceViewModel: LogicalResourceViewModel
	{
		public override string DeviceType
		{
			get
			{
				return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/PBus");
			}
		}

		public override void AssignFrom(Devices.ResourceAcquisition.PhysicalResourceAssignmentListItem item)
		{
			base.AssignFrom(item);
			int dontCare = 0;
			int physicalPbusID = 0;
			// The decoder yields a zero-based PBus number and a second value this row ignores.
			// Adding 1 makes the index one-based, so PBus 0 shows as index 1.
			CPLHelper.DecodeDIDPBus((int)item.PhysicalDeviceID, ref physicalPbusID, ref dontCare);
			this.PhysicalIndex = physicalPbusID + 1;
		}

		protected override int ConvertLogicalDeviceIDToIndex(SharedEnums.E_DID deviceID)
		{
			int dontCare = 0;
			int pbusID = 0;
			CPLHelper.DecodeDIDPBus((int)deviceID, ref pbusID, ref dontCare);
			return pbusID + 1;
		}

		/// <summary>
		/// The reverse of ConvertLogicalDeviceIDToIndex: index 1 is cast to PBus number 0 before
		/// encoding, so a round trip returns the same index.
		/// </summary>
		protected override SharedEnums.E_DID ConvertIndexToLogicalDeviceID(int index)
		{
			return CPLHelper.EncodeDIDPBusDevice((ePBus2NumberType)(index - 1));
		}

		protected override string FormatLogicalName(string deviceType, int logicalIndex)
		{
			return PBusNameFormatter.FormatLogicalName(deviceType, logicalIndex);
		}

		protected override string FormatPhysicalName(string deviceType, int physicalIndex)
		{
			return PBusNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
		}

	}
}
