/*
 * Shaping methods are valued 0 to 2, with the First and Last aliases marking the ends of that
 * range.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_OutputShapingMethod
	{
		kOutputFirstShapingState = 0,
		kOutputAlwaysShaped = 0,
		kOutputAlwaysUnshaped = 1,
		kOutputAutoShaping = 2,
		kOutputLastShapingState = 2
	}
}
