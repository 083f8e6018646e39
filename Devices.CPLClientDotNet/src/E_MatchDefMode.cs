/*
 * kMatchDefEIC is 0, so it is the default, and kMatchDefUSER is 1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatchDefMode
	{
		kMatchDefEIC,
		kMatchDefUSER
	}
}
