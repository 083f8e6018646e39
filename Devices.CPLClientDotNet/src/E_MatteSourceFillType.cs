/*
 * kMatteSourceFill is 0, kUtility1SourceFill is 1 and kUtility2SourceFill is 2.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatteSourceFillType
	{
		kMatteSourceFill,
		kUtility1SourceFill,
		kUtility2SourceFill
	}
}
