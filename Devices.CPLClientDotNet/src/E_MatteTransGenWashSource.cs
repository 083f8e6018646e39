/*
 * Reuses E_MatteGenWashSource member names with implicit values 0 to 4, so Utility1 here is 3.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatteTransGenWashSource
	{
		kMatteGenWashSourceNone,
		kMatteGenWashSourcePrimaryWipe,
		kMatteGenWashSourceSecondaryWipe,
		kMatteGenWashSourceUtility1,
		kMatteGenWashSourceUtility2
	}
}
