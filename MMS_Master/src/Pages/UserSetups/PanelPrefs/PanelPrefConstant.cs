/*
 * Panel preference constants: negative invert IDs for the delegate and shift levels, and
 * left/right toggle items that come in pairs.
 */
namespace MMS_Master.Pages.UserSetups.PanelPrefs
{ 
    public enum SDNInvertID
    {
        /// <summary>
        /// Values count down from -1 for the delegate to -4 for fourth shift.
        /// </summary>
        DelegateSndInvert  = -1,
        SecondShiftSndInvert = -2,
        ThirdShiftSndInvert  = -3,
        FourthShiftSndInvert = -4
    }
   
	public enum E_LeftRightToggleItem
	{
		AdjustLinearClipHighLow, 
		AdjustLinearClipGain, 
		LuminanceClipHighLow,
		LuminanceClipGain,
		ChromaClipHighLow, 
		ChromaClipGain,
		AutoTransRateDisplayInTime, 
		AutoTransRateDisplayInFrame,
        TransitionCutAutoButtonLayoutLeft,
        TransitionCutAutoButtonLayoutRight
	}
}
