/*
 * Viewer layouts 0 to 6, bounded by First and Last; All (7) lies past Last and is also the
 * unlicensed value, so a First-to-Last loop never reaches it.
 */
namespace SharedEnums
{
	public enum eMeViewerMode
	{
		kMeViewerModePreviews4,
		kMeViewerModePrograms4,
		kMeViewerModePvwPgrms4,
		kMeViewerModePriSecKeys12,
		kMeViewerModePgmPvwKeys14,
		kMeViewerModePriPvwPgmK14,
		kMeViewerModeSchoonerAPvwKeys24,
		kMeViewerModeAll,
		kMeViewerUnlicensed = kMeViewerModeAll,
		kMeViewerModeFirst = kMeViewerModePreviews4,
		kMeViewerModeLast = kMeViewerModeSchoonerAPvwKeys24
	};
}
