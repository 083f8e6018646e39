/*
 * kMEPartitionPri is 0, kMEPartitionSec is 1 and kMEPartitionAll is 2.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MEPartitionType
	{
		kMEPartitionPri,
		kMEPartitionSec,
		kMEPartitionAll
	}
}
