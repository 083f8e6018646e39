/*
 * Connection flag: 0 is not connected and 1 is connected, so the default value is not connected.
 */
namespace SharedEnums
{
	public enum eNmosConnectionState
	{
		kNmosConnectionState_NotConnected = 0,
		kNmosConnectionState_Connected = 1,
	}
}
