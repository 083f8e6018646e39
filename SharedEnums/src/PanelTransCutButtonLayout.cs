/*
 * Places the cut button left at 0 or right at 1; the default, LEFT and Left all share 0.
 */
namespace SharedEnums
{
	public enum PanelTransCutButtonLayout : int
	{
		kCutLeft = 0,
		kCutRight,
	
		kPanelTransCutButtonLayoutFirst = kCutLeft,
		kPanelTransCutButtonLayoutLast = kCutRight,
		kPanelTransCutButtonLayoutDefault = kCutLeft,
		LEFT = kCutLeft,
		Left = kCutLeft,
		RIGHT = kCutRight,
		Right = kCutRight,
	};
}
