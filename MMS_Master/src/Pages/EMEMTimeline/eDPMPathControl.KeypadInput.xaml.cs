/*
 * Knob value changes are forwarded as text to the keypad; OnStopUpdateTextInput detaches that
 * forwarding from the current keypad knob, logging rather than rethrowing any failure.
 */
using System;
using System.Windows;
using LogNut;
using MMS_Master.CustomControls;
using CsLib;


namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for eDPMPathControl.xaml
    /// </summary>
    public partial class eDPMPathControl : PageBase
    {
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // A new delegate still unsubscribes, since delegates compare equal by target and
                // method.
                currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // A null value throws here, and the exception is logged.
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
