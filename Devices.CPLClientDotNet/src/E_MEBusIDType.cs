/*
 * Bus identifiers are valued 0 to 13, with kMEBusNone first and kMEBusAll last at 13.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MEBusIDType
	{
		kMEBusNone,
		kMEBusK1,
		kMEBusK2,
		kMEBusK3,
		kMEBusK4,
		kMEBusK5,
		kMEBusK6,
		kMEBusA,
		kMEBusB,
		kMEBusC,
		kMEBusD,
		kMEBusU1,
		kMEBusU2,
		kMEBusAll
	}
}
