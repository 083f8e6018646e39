/*
 * Declares enums for default outputs, multi-viewer modes, and tally and preview selection, with
 * alias members that mark the ends of ranges.
 */
using System.Windows;
using System.Windows.Controls;
using SharedEnums;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
	#region Video destinations

	public enum SetDefOutput
	{
		/// <summary>
		/// Each value is one below the number in its name, so Output11 is 10.
		/// </summary>
		Output11 = 10,
		Output12 = 11,
		Output23 = 22,
		Output24 = 23,
		Output35 = 34,
		Output36 = 35,
		Output47 = 46,
		Output48 = 47,
	}

	#endregion

	#region Multi-Viewer modes

	public enum E_MultiViewerMode
	{
		kMuViewerMode1 = 0,
		kMuViewerMode2,
		kMuViewerMode3,
		kMuViewerMode4,
		kMuViewerMode5,
		kMuViewerMode6,
		/// <summary>
		/// This has value 6, one past the six real modes, and Unlicensed shares it.
		/// </summary>
		kMuViewerModeAll,

		kMuViewerUnlicensed = kMuViewerModeAll,
		kMuViewerModeFirst = kMuViewerMode1,
		kMuViewerModeLast = kMuViewerMode6,
	};

	#endregion

	#region Multi-viewer tally modes

	public enum E_MultiViewerTally
	{
		kMuVuTallyOff = 0,	// Preview ring dimmed
		kMuVuTallyOnAir,	// Preview ring Red
		kMuVuTallyGreen,		// Preview ring Green
		/// <summary>
		/// Count is 3, one past Last.
		/// </summary>
		kMuVuTallyCount,

		kMuVuTallyFirst = kMuVuTallyOff,
		kMuVuTallyLast = kMuVuTallyGreen,
	}

	public enum E_PreviewCSelect
	{
		SecondaryPreview = 0,
		PrimaryCleanFeed,
		SecondaryCleanFeed,
	}

	#endregion

}
