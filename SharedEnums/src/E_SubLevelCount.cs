/*
 * Holds fixed counts, not indexes, such as five MEs, 96 aux buses and 16 GPIs.
 */
namespace SharedEnums
{
	public enum E_SubLevelCount : int
	{
		kMECount = 5,
		kMEPartitionCount = 5,
		kBkgdCount = 2,
		kDPMCount = 2,
		kSSCount = 6,
		kPBusCount = 8,
		kAuxCount = 96,
		kGPICount = 16,
		kSetdefcount = 8,
		kMatchdefcount = 16,
		kExtDevCount = 32
	};
}
