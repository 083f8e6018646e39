/*
 * One in-sync value (0) and three out-of-sync variants (1 to 3).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MELeverArmSyncType
	{
		kMELeverArmInSync,
		kMELeverArmOutOfSyncOnLimit,
		kMELeverArmOutOfSyncOffLimitBefore,
		kMELeverArmOutOfSyncOffLimitAfter
	}
}
