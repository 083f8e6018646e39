/*
 * Only two values: the device count 40 and kRemoteAux0 at 41.
 */
namespace SharedEnums
{
	public enum eRemAuxPanelDevice
	{
		kRemAuxNumDevices = 40,
		kRemoteAux0 = 41,
	};
}
