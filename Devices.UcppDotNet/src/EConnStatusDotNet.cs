/*
 * Connection states cast numerically to and from the native status, so kConnected stays 0 and
 * kDisconnected 1.
 */
namespace Devices.UcppDotNet
{
	public enum EConnStatusDotNet
	{
		kConnected,
		kDisconnected,
		DEVICE_CONN_CONNECTED = kConnected,
		DEVICE_CONN_DISCONNECTED = kDisconnected
	}
}
