/*
 * kKfStartTimeAbs is 0, so it is the default, and kKfStartTimeRel is 1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_KfStartTime
	{
		kKfStartTimeAbs,
		kKfStartTimeRel
	}
}
