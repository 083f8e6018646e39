/*
 * A serial panel is 0 and an Ethernet panel is 1.
 */
namespace SharedEnums
{
	public enum eRemAuxPanelType
	{
		kAuxPanelSerial,
		kAuxPanelEthernet
	};
}
