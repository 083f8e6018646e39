/*
 * Seventeen global buttons numbered 0 to 16. Count follows the Last alias, so numbering resumes at
 * 17, one past Last.
 */
namespace SharedEnums
{
	public enum ePanelGlobalButtons
	{
		kKey1 = 0,
		kKey2,
		kKey3,
		kKey4,
		kKey5,
		kKey6,
		kAux,
		kAuxDel,
		kEMEM,
		kKeypad,
		kMacro,
		kRouter,
		kRouterDel,
		kImageStoreDel,
		kClipStoreDel,
		kEdpmDel,
		kPvwPri,
		PanelGlobalButtonFirst = kKey1,
		PanelGlobalButtonLast = kPvwPri,
		PanelGlobalButtonCount
	}
}
