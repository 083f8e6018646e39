/*
 * Bus states run 0 to 3, bounded by the Min and Max aliases; Both (3) equals Controlling (1) |
 * Linked (2).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_LinkableBusState
	{
		kLinkableBusStateMin = 0,
		kLinkableBusNeutral = 0,
		kLinkableBusControlling = 1,
		kLinkableBusLinked = 2,
		kLinkableBusBoth = 3,
		kLinkableBusStateMax = 3
	}
}
