/*
 * Device types are valued 0 to 5, with kDeviceTypeUnknown pinned at 65535.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MachineDeviceType
	{
		kProfile,
		kMSeries,
		kMSeriesAnalog,
		kK2SD,
		kK2HD,
		kK2Summit,
		kDeviceTypeUnknown = 65535
	}
}
