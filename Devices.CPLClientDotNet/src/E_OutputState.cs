/*
 * Three output states: kDisplaying (0), kMonitoring (1) and kArchiving (2).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_OutputState
	{
		kDisplaying,
		kMonitoring,
		kArchiving
	}
}
