/*
 * Physical PBus row that keeps one-based logical and physical indices decoded from an assignment
 * item, and holds a user-defined name that raises change notification.
 */
using System.Windows;

using MMS_Master.Localization;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public class PBusPhysicalResourceViewModel : PhysicalResourceViewModel
	{
		private string userDefinedName;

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
			int logicalPbusID = 0;

			// The same dontCare variable takes the ignored second output of both decode calls.
			// Each zero-based PBus number is shifted to a one-based index.
			CPLHelper.DecodeDIDPBus((int)item.LogicalDeviceID, ref logicalPbusID, ref dontCare);
			this.LogicalIndex = logicalPbusID + 1;

			int physicalPbusID = 0;
			CPLHelper.DecodeDIDPBus((int)item.PhysicalDeviceID, ref physicalPbusID, ref dontCare);
			this.PhysicalIndex = physicalPbusID + 1;
		}

		protected override SharedEnums.E_DID ConvertIndexToPhysicalDeviceID(int index)
		{
			// Index 1 encodes PBus number 0, and the 0x100 bit is then ORed into the result to
			// form the physical device ID.
			E_DID devNum = CPLHelper.EncodeDIDPBusDevice((ePBus2NumberType)(index - 1));
			E_DID logicalPbusPhysicalMask = (E_DID)0x100;
			return devNum | logicalPbusPhysicalMask;
		}

		public string UserDefinedName
		{
			get
			{
				return userDefinedName;
			}
			set
			{
				// Raises PropertyChanged only when the value actually changes, so repeated name
				// refreshes don't re-notify bindings.
				if (userDefinedName != value)
				{
					userDefinedName = value;
					OnPropertyChanged("UserDefinedName");
				}
			}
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
