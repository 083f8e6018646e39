/*
 * Exposes the control surface's display, tally, attach and shift-colour settings as State entries.
 * It also turns the menu display intensity into a screen gamma change.
 * OnMenuDisplayIntensityPropertyChanged reads MenuDisplayIntensity, rounds it and passes it to
 * MenuAppearance.SetMenuBrightness, which builds and applies the gamma ramp. Failures along the
 * way are logged.
 */
using System;

using SharedEnums;

namespace Devices
{
public class Surface :
    Devices.CplParameters.DeviceBase
{
    /// <summary>
    /// The constructor is internal, so surfaces are only created inside this assembly.
    /// </summary>
    internal Surface(string Name, E_DID DID) : base(Name, DID)
    {

    }
    #region Custom Menu
    /// <summary>
    /// Takes no arguments and reads the current value from State each time, so it can run after any
    /// change notification.
    /// </summary>
    public void OnMenuDisplayIntensityPropertyChanged()
    {
        try
        {
            // A null value sends nothing and leaves the current gamma ramp in place.
            if (MenuDisplayIntensity.Property != null)
            {
                // DValue is rounded with Math.Round's default to-even rule, so 49.5 becomes 50 and
                // 50.5 also becomes 50. A value that isn't a CplClient.Percent throws
                // InvalidCastException, which is logged, and SetMenuBrightness ignores negative
                // results.
                MenuAppearance.SetMenuBrightness(Convert.ToInt32(Math.Round(((CplClient.Percent)MenuDisplayIntensity.Property).DValue, 0)));
            }
        }
        catch (Exception ex)
        {
            LogNut.LogManager.LogException(ex);
        }
    }
    #endregion

    public IProperty ChangesApplyRed
    {
        get { return State[E_PID.CHANGES_APPLY_RED]; }
    }
    public IProperty ChangesApplyGreen
    {
        get { return State[E_PID.CHANGES_APPLY_GREEN]; }
    }
    public IProperty ChangesApplyBlue
    {
        get { return State[E_PID.CHANGES_APPLY_BLUE]; }
    }
    public IProperty ColorCorrectorMode
    {
        get { return State[E_PID.COLOR_CORRECTOR_MODE]; }
    }
    /// <summary>
    /// Lin, luma and chroma keys each have their own clip/gain display flag.
    /// </summary>
    public IProperty DisplayLinKeyAsClipGain
    {
        get { return State[E_PID.SYSTEM_DISPLAY_LIN_KEY_AS_CLIP_GAIN]; }
    }

    public IProperty DisplayLumaKeyAsClipGain
    {
        get { return State[E_PID.SYSTEM_DISPLAY_LUMA_KEY_AS_CLIP_GAIN]; }
    }
    public IProperty DisplayChromaKeyAsClipGain
    {
        get { return State[E_PID.SYSTEM_DISPLAY_CHROMA_KEY_AS_CLIP_GAIN]; }
    }
    public IProperty ColorScheme
    {
        get { return State[E_PID.COLOR_SCHEME]; }
    }
    public IProperty TransRateDisplay
    {
        get { return State[E_PID.TRANS_RATE_DISPLAY]; }
    }
    public IProperty TransRatePrevMode
    {
        get { return State[E_PID.TRANS_RATE_PREV_MODE]; }
    }
    public IProperty TransCutButtonLayout
    {
        get { return State[E_PID.TRANS_CUT_BUTTON_LAYOUT]; }
    }
    /// <summary>
    /// Of the intensity entries, this class turns only MenuDisplayIntensity into a screen change;
    /// the others are plain State entries.
    /// </summary>
    public IProperty SourceDisplayIntensity
    {
        get { return State[E_PID.SOURCE_DISPLAY_INTENSITY]; }
    }
    public IProperty TextDisplayIntensity
    {
        get { return State[E_PID.TEXT_DISPLAY_INTENSITY]; }
    }
    public IProperty MenuDisplayIntensity
    {
        get { return State[E_PID.MENU_DISPLAY_INTENSITY]; }
    }
    public IProperty ButtonHighTallyIntensity
    {
        get { return State[E_PID.BUTTON_HIGH_TALLY_INTENSITY]; }
    }
    public IProperty ButtonLowTallyIntensity
    {
        get { return State[E_PID.BUTTON_LOW_TALLY_INTENSITY]; }
    }
    /// <summary>
    /// MacroAttach and ShowAttach read the MACRO_TAKE_ATTACH and EMEM_INFORM_ATTACH IDs, whose
    /// names differ from the property names.
    /// </summary>
    public IProperty MacroAttach
    {
        get { return State[E_PID.MACRO_TAKE_ATTACH]; }
    }
    public IProperty ShowAttach
    {
        get { return State[E_PID.EMEM_INFORM_ATTACH]; }
    }
    public IProperty AttachMode
    {
        get { return State[E_PID.ATTACH_MODE]; }
    }
    public IProperty MacroAttachable
    {
        get { return State[E_PID.MACRO_ATTACHABLE]; }
    }
    public IProperty NumericEMEMOps
    {
        get { return State[E_PID.NUMERIC_EMEM_OPS]; }
    }
    public IProperty Enable8KeyerLayout
    {
        get { return State[E_PID.ENABLE_8KEYER_LAYOUT]; }
    }
    /// <summary>
    /// Delegate and the second to fourth shifts each have an invert entry and a colour entry, eight
    /// entries in all.
    /// </summary>
    public IProperty DelegateSndInvert
    {
        get { return State[E_PID.DELEGATE_SND_INVERT]; }
    }
    public IProperty SecondShiftSndInvert
    {
        get { return State[E_PID.SECOND_SHIFT_SND_INVERT]; }
    }
    public IProperty ThirdShiftSndInvert
    {
        get { return State[E_PID.THIRD_SHIFT_SND_INVERT]; }
    }
    public IProperty FourthShiftSndInvert
    {
        get { return State[E_PID.FOURTH_SHIFT_SND_INVERT]; }
    }
    public IProperty DelegateColor
    {
        get { return State[E_PID.DELEGATE_COLOR]; }
    }
    public IProperty SecondShiftSndColor
    {
        get { return State[E_PID.SECOND_SHIFT_SND_COLOR]; }
    }
    public IProperty ThirdShiftSndColor
    {
        get { return State[E_PID.THIRD_SHIFT_SND_COLOR]; }
    }
    public IProperty FourthShiftSndColor
    {
        get { return State[E_PID.FOURTH_SHIFT_SND_COLOR]; }
    }
    public IProperty DPOPAddKeyTrans
    {
        get { return State[E_PID.DPOP_ADDKEY_TRANS]; }
    }
    public IProperty BackgroundTransitionSelectorPosition
    {
        get { return State[E_PID.BACKGROUND_TRANSITION_SELECTOR_POSITION]; }
    }
    public IProperty TransPreviewAutoOff
    {
        get { return State[E_PID.TRANS_PREVIEW_AUTO_OFF]; }
    }

}
}
