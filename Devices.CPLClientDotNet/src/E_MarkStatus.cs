/*
 * Three mark states, from kNoMarkDefined (0) through kMarked (2).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MarkStatus
	{
		kNoMarkDefined,
		kMarkDefined,
		kMarked
	}
}
