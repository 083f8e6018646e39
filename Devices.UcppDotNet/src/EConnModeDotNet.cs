/*
 * Connection modes, cast numerically to the native mode when a connection's send or receive mode
 * is set.
 */
namespace Devices.UcppDotNet
{
	public enum EConnModeDotNet
	{
		kConnModeReliable = 82,
		kConnModeRealtime = 84,
		kConnModeDontCare = 68,
		/// <summary>
		/// An alias with the same value as kConnModeReliable.
		/// </summary>
		CONN_MODE_RELIABLE = kConnModeReliable
	}
}
