/*
 * Serial is 0 and Ethernet is 1, bounded by Min and Max; All is 2.
 */
namespace SharedEnums
{
	public enum ePhysicalIfType
	{
		kPhysicalIfSerial,
		kPhysicalIfEthernet,
		kPhysicalIfMin = kPhysicalIfSerial,
		kPhysicalIfMax = kPhysicalIfEthernet,
		kPhysicalIfAll
	};
}
