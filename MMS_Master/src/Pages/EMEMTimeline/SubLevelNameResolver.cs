/*
 * Resolves display names for E-MEM sub-levels. A name configured in the frame is preferred, and
 * SubLevelNameConverter supplies the fallback when the frame gives none. Only aux buses, GPI
 * outputs, pattern boxes and UHM devices are looked up in the frame.
 */
using System;
using Devices;
using Devices.CplParameters;
using CsLib;
using SharedEnums;

namespace MMS_Master.Pages.EMEMTimeline
{
	public class SubLevelNameResolver
	{
		public string GetName(eEMemSublevelType subLevelType, ushort subLevelID)
		{
			string name = GetNameFromFrame(subLevelType, subLevelID);
			if (string.IsNullOrEmpty(name))
			{
				name = SubLevelNameConverter.GetEmemSubLevelName(subLevelType, subLevelID);
			}
			return name;
		}

		/// <summary>
		/// Returns empty when the ID is past the end of the matching frame list or the type has no
		/// frame lookup. Aux bus, GPI and pattern box IDs index their lists directly, while UHM IDs
		/// are used as one-based.
		/// </summary>
		private string GetNameFromFrame(eEMemSublevelType subLevelType, ushort subLevelID)
		{
			string name = string.Empty;
			if (subLevelType == eEMemSublevelType.AuxBus &&
				SystemResources.Frame.AuxBus.AuxBusesVVK.Count <= subLevelID)
				return name;
			else if (subLevelType == eEMemSublevelType.GPIOutput && 
				SystemResources.Frame.GPIOutSysConfigs.Count <= subLevelID)
				return name;
			else if (subLevelType == eEMemSublevelType.PatternBox && 
				SystemResources.Frame.PBus2Devices.Count <= subLevelID)
				return name;
			else if (subLevelType == eEMemSublevelType.UHM && 
				SystemResources.Frame.ExternalDevices.Count <= subLevelID - 1)
				return name;

			switch(subLevelType)
			{
				case eEMemSublevelType.AuxBus:
					name = PropertyToString(SystemResources.Frame.AuxBus.AuxBusesVVK[subLevelID].BusName.LogAuxBusName);
					break;

				case eEMemSublevelType.GPIOutput:
					name = PropertyToString(SystemResources.Frame.GPIOutSysConfigs[subLevelID].TriggerName);
					break;

				case eEMemSublevelType.PatternBox:
				{
					IProperty pbusConfigDID = SystemResources.Frame.PBus2Devices[subLevelID].PBus2ConfigInfoDID;
					if (pbusConfigDID.Property != null)
					{
						int pbusConfigDevice = Convert.ToInt32(pbusConfigDID.Property);
						// A config value of 0 leaves the name empty. The index returned by
						// PageHelper is used as one-based.
						if (pbusConfigDevice != 0)
						{
							int pbusIndex = PageHelper.GetPbusIndexFromPbusDeviceConfig(pbusConfigDevice);
							name = PropertyToString(SystemResources.Frame.PBus2DeviceConfigs[pbusIndex - 1].DeviceName);
						}
					}
					break;
				}
				case eEMemSublevelType.UHM:
					name = PropertyToString(SystemResources.Frame.ExternalDevices[subLevelID-1].Extra.LogicalDeviceName);
					break;
			}
			return name;
		}

		private string PropertyToString(IProperty property)
		{
			// An unset property maps to empty, which GetName treats as missing.
			return (property.Property != null) ? property.Property.ToString() : string.Empty;
		}
	}
}
