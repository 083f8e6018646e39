/*
 * Six modes run 0 to 5, bounded by the First and Last aliases; kMuPvwModeAll is 6, one past the
 * last mode.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MultiPvwMode
	{
		kMuPvwModeFirst = 0,
		kMuPvwModePreviews4 = 0,
		kMuPvwModePrograms4 = 1,
		kMuPvwModePvwPgrms4 = 2,
		kMuPvwModePriSecKeys12 = 3,
		kMuPvwModePgmPvwKeys14 = 4,
		kMuPvwModePriPvwPgmK14 = 5,
		kMuPvwModeLast = 5,
		kMuPvwModeAll = 6
	}
}
