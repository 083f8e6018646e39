/*
 * Origins are valued 0 to 3, with the First and Last aliases marking the ends of that range.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_OutputOrigin
	{
		kOutputFirstOriginState = 0,
		kOutputSource = 0,
		kOutputAuxBus = 1,
		kOutputSwitchedPreview = 2,
		kOutputAuxBusPair = 3,
		kOutputLastOriginState = 3
	}
}
