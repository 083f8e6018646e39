/*
 * The main ramp group is 0 and the resizer group is 1.
 */
namespace SharedEnums
{
	public enum ePathGroupMEPartition
	{
		kPathGroupMEPartitionMainRamp,
		kPathGroupMEPartitionResizer
	};
}
