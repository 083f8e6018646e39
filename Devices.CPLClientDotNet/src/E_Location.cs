/*
 * jfLocalMachine is 0, so it is the default, and jfFTPSite is 1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_Location
	{
		jfLocalMachine,
		jfFTPSite
	}
}
