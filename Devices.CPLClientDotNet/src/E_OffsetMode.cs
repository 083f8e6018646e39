/*
 * EMEMOffset is 0, so it is the default, and MacroOffset is 1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_OffsetMode
	{
		EMEMOffset,
		MacroOffset
	}
}
