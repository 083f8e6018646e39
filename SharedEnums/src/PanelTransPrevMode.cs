/*
 * Two preview modes, 0 and 1, with the first also serving as the default.
 */
namespace SharedEnums
{
	public enum PanelTransPrevMode : int
	{
		kAutoCancel,
		kEnableDisable,

		kPanelTransPrevModeFirst = kAutoCancel,
		kPanelTransPrevModeLast = kEnableDisable,
		kPanelTransPrevModeDefault = kAutoCancel,
	};
}
