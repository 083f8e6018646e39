/*
 * None is 0 and the function buttons take -1 to -4; Low (-4) and Hi (-1) bound them.
 */
namespace SharedEnums
{
	public enum ePanelFunctionalButtons
	{
		kPanelFunctionButtonNone	= 0,

		kDelegate					= -1,
		kSecondShift				= -2,
		kThirdShift					= -3,
		kFourthShift				= -4,

		kPanelFunctionButtonLow		= kFourthShift,
		kPanelFunctionButtonHi		= kDelegate,
	}
}
