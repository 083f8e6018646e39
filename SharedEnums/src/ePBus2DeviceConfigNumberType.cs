/*
 * Config numbers run 0 to 23 between Min and Max; All is 24 and AutoReConfigureBus is 25.
 */
namespace SharedEnums
{
	public enum ePBus2DeviceConfigNumberType
	{
		kPBus2DeviceConfigNumber1,
		kPBus2DeviceConfigMin = kPBus2DeviceConfigNumber1,
		kPBus2DeviceConfigMax = 23,
		kPBus2DeviceConfigNumberAll,
		ePBus2AutoReConfigureBus = 25,
	};
}
