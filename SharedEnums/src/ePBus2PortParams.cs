/*
 * Port parameter sets run 0 to 23; All follows Max as 24.
 */
namespace SharedEnums
{
	public enum ePBus2PortParams
	{
		kPBus2PortParams1,
		kPBus2PortParamsMin = kPBus2PortParams1,
		kPBus2PortParamsMax = 23,
		kPBus2PortParamsAll
	};
}
