/*
 * Incarnations run 0 to 4; kMEincarnations (5) is one past kMaxMEavatar (4), and kNoIncarnation is
 * -1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MEincarnation
	{
		kNoIncarnation = -1,
		kFullME = 0,
		kHalfME = 1,
		kEDPM = 2,
		kME90HW = 3,
		kVPErole = 4,
		kMEincarnations = 5,
		kMaxMEavatar = 4
	}
}
