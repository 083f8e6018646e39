/*
 * Builds PBus names by joining the device type and index: logical names without a space, as in
 * "X3", and physical names with one, as in "X 3".
 */
using System;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public static class PBusNameFormatter
	{
		public static string FormatLogicalName(string deviceType, int logicalIndex)
		{
			return String.Format("{0}{1}", deviceType, logicalIndex);
		}

		public static string FormatPhysicalName(string deviceType, int physicalIndex)
		{
			return String.Format("{0} {1}", deviceType, physicalIndex);
		}
	}
}
