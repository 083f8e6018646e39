/*
 * Transport kinds cast numerically to the native transport when connections or listeners are
 * created; kDatagram is 0.
 */
namespace Devices.UcppDotNet
{
	public enum ETransportDotNet
	{
		kDatagram,
		kStream,
		TRANSPORT_UDP = kDatagram
	}
}
