/*
 * Profile numbers run 0 to 23 with only the ends named; All is 24.
 */
namespace SharedEnums
{
	public enum ePBus2DeviceProfileNumberType
	{
		kPBus2DeviceProfileNumber1,
		kPBus2DeviceProfileNumberLast = 23,
		kPBus2DeviceProfileNumberAll
	};
}
