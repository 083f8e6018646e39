/*
 * Lists panel double-press actions: nothing, a jump to one of four shifts, or one of two menus,
 * with PD_ names as aliases.
 */
namespace SharedEnums
{
	/// <summary>
	/// First..Last span 0 to 6, and the default is do nothing.
	/// </summary>
	public enum PanelDoublePressAction : int
	{
		/// <summary>
		/// Unnumbered, so this is 0 and each following action is one higher.
		/// </summary>
		kDoNothing,
		kGoTo1stShift,
		kGoTo2ndShift,
		kGoTo3rdShift,
		kGoTo4thShift,
		kGoToVideoProcMenu,
		kGoToMatchDefMenu,

		kDoublePressActionDefault = kDoNothing,
		kDoublePressActionFirst = kDoNothing,
		kDoublePressActionLast = kGoToMatchDefMenu,
		PD_FIRST_SHIFT = kGoTo1stShift,
		PD_FOURTH_SHIFT = kGoTo4thShift,
		PD_MATCH_DEFAULT_MENU = kGoToMatchDefMenu,
		PD_NO_ACTION = kDoNothing,
		PD_SECOND_SHIFT = kGoTo2ndShift,
		PD_THIRD_SHIFT = kGoTo3rdShift,
		PD_VIDEO_PROC = kGoToVideoProcMenu,
	};
}
