/*
 * Two-state status, where 0 is disconnected and 1 is connected.
 */
namespace SharedEnums
{
	public enum EthernetTallyConnectionType : int
	{
		kEthernetTallyConnectionDisconnected = 0,
		kEthernetTallyConnectionConnected = 1,
	};
}
