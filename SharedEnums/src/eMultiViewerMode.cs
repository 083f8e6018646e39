/*
 * Modes 1 to 6 are values 0 to 5; All (6), also Unlicensed, lies past Last.
 */
namespace SharedEnums
{
	public enum eMultiViewerMode
	{
		kMuViewerMode1,
		kMuViewerMode2,
		kMuViewerMode3,
		kMuViewerMode4,
		kMuViewerMode5,
		kMuViewerMode6,
		kMuViewerModeAll,
		kMuViewerUnlicensed = kMuViewerModeAll,
		kMuViewerModeFirst = kMuViewerMode1,
		kMuViewerModeLast = kMuViewerMode6
	};
}
