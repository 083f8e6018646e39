/*
 * Primary is 0, secondary is 1, Count is 2 and None is -1; the upper-case names alias the first
 * two.
 */
namespace SharedEnums
{
	public enum ePhysicalPartitionId
	{
		kPhysicalPartitionNone = -1,
		kPhysicalPartitionPri = 0,
		kPhysicalPartitionSec = 1,
		kPhysicalPartitionCount = 2,
		PRIMARY = kPhysicalPartitionPri,
		SECONDARY = kPhysicalPartitionSec,
	}
}
