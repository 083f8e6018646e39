/*
 * View model for a clip store physical resource: it gives its localized device type and passes
 * name formatting for both logical and physical names to ClipStoreNameFormatter along with that
 * device type.
 */
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public class ClipStorePhysicalResourceViewModel : MachineControlPhysicalResourceViewModel
	{
		public override string DeviceType
		{
			get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/CS"); }
		}

		protected override string FormatLogicalName(string deviceType, int logicalIndex)
		{
			return ClipStoreNameFormatter.FormatLogicalName(deviceType, logicalIndex);
		}

		protected override string FormatPhysicalName(string deviceType, int physicalIndex)
		{
			return ClipStoreNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
		}
	}
}
