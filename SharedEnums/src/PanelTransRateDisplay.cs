/*
 * Shows a rate as time (0, the default) or frames (1), with Timing and Frame as aliases.
 */
namespace SharedEnums
{
	public enum PanelTransRateDisplay : int
	{
		kTimeDisplay,
		kFramesDisplay,
	
		kPanelTransRateDisplayFirst = kTimeDisplay,
		kPanelTransRateDisplayLast = kFramesDisplay,
		kPanelTransRateDisplayDefault = kTimeDisplay,
		Frame = kFramesDisplay,
		Timing = kTimeDisplay,
	};
}
