/*
 * Six ME modes valued 0 to 5; kMEModeUndefined is last at 5, not the zero default.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MEModeType
	{
		kMEModeNormal,
		kMEModeProgCleanfeed,
		kMEModeMixMinus,
		kMEModeSplit,
		kMEModeSplitLayered,
		kMEModeUndefined
	}
}
