/*
 * OutSideBorderOff is 0, OutSideBorderSquared is 1 and OutSideBorderRounded is 2.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_OutsideBorderMode
	{
		OutSideBorderOff,
		OutSideBorderSquared,
		OutSideBorderRounded
	}
}
