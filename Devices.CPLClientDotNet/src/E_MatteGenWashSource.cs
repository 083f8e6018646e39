/*
 * Wash sources have explicit values 0 to 9, with None at 0; they differ from
 * E_MatteTransGenWashSource, where kMatteGenWashSourceUtility1 is 3 instead of 5.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatteGenWashSource
	{
		kMatteGenWashSourceNone = 0,
		kMatteGenWashSourcePrimaryWipe = 1,
		kMatteGenWashSourceSecondaryWipe = 2,
		kMatteGenWashSourceKeyerWipe = 3,
		kMatteGenWashSourceKeyerBox = 4,
		kMatteGenWashSourceUtility1 = 5,
		kMatteGenWashSourceUtility2 = 6,
		kMatteGenWashSourceWipe3 = 7,
		kMatteGenWashSourceWipe4 = 8,
		kMatteGenWashSourceKeyerWipe2 = 9
	}
}
