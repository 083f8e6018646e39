/*
 * One instance owns one SWR_Num_Input keypad, created and hooked in the constructor. A knob turn
 * goes straight to the page's setter, marked as a hardware or software set by the knob. Clicking a
 * knob opens the keypad as a modal dialog for that knob. While the dialog is open, the knob's
 * value changes are copied into the keypad text, and trim and enter values go to the setter.
 * currentKeypadKnob links the click handler to the keypad handlers, so those handlers expect a
 * knob to have been clicked first.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages
{
    /// <summary>
    /// The knob and keypad handling the eDPM and iDPM effect pages share; a knob turn or a
    /// keypad entry goes to the page's own parameter setter.
    /// </summary>
    public class DPMKnobKeypad
    {
        /// <summary>
        /// dataType is passed only on Enter, for values MMSMasterHelper.IsDot reports true for.
        /// </summary>
        public delegate void ParamValueSetHandler(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null);

        PageBase page;
        string pageName;
        ParamValueSetHandler OnParamValueSet;
        SWR_Num_Input keypad;
        MMS_Knob_Control currentKeypadKnob;

        public DPMKnobKeypad(PageBase page, string pageName, ParamValueSetHandler onParamValueSet, string keypadType = null)
        {
            this.page = page;
            this.pageName = pageName;
            this.OnParamValueSet = onParamValueSet;

            keypad = new SWR_Num_Input();
            keypad.Type = keypadType;
            keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);

            // Application.Current.MainWindow must already exist when a page builds this object,
            // because it becomes the keypad's owner.
            keypad.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Read through the page each time, so it follows whatever PageModel the page holds.
        /// </summary>
        PageModelBase PageModel
        {
            get { return page.PageModel; }
        }

        #region Knob Event Handlers

        public void OnKnobValueSet(Object sender, Object Value)
        {
            MMS_Knob_Control KnobControl = null;
            try
            {
                KnobControl = (MMS_Knob_Control)sender;
                if (KnobControl.KnobProperty != null)
                {
                    IProperty prop = KnobControl.KnobProperty;
                    // Hardware knobs are sent as hardware sets and on-screen knobs as software
                    // sets.
                    E_Cpl2SetType type = (KnobControl.IsKnobHardware) ? E_Cpl2SetType.E_SET_HARDWARE : E_Cpl2SetType.E_SET_SOFTWARE;
                    // The value is passed unchanged and dataType is left null.
                    OnParamValueSet(prop.PID, Value, type);
                }
                // The turned knob becomes the master knob even when it has no KnobProperty.
                if (PageModel.MasterKnobControl != KnobControl)
                    PageModel.MasterKnobControl = KnobControl;
            }
            catch (Exception ex)
            {
                LogManager.LogException("in " + pageName + ".OnKnobValueSet, kc=" + CsLib.StringLib.AsNonNullString(KnobControl), ex);
            }
        }

        #endregion

        #region Keypad Event Handlers

        public void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            currentKeypadKnob = sender as MMS_Knob_Control;

            MMS_Knob_Control knob = currentKeypadKnob;
            DeviceProperty deviceProperty = knob.KnobProperty as DeviceProperty;
            // The clicked knob becomes the master knob even if the keypad does not open.
            PageModel.MasterKnobControl = knob;

            // The keypad opens only for a knob with a value and with keypad entry enabled.
            if (knob.KnobValue != null && knob.KeypadShowIsEnable)
            {
                keypad.Input = knob.KnobValue;
                keypad.HeaderMsg = knob.Title.ToString();
                keypad.Tag = deviceProperty;
                keypad.KnobMax = knob.KnobValueMax;
                keypad.KnobMin = knob.KnobValueMin;
                // The mirror is hooked before ShowDialog, which blocks until the keypad closes,
                // and unhooked after it, so repeated opens do not stack handlers on the knob.
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                keypad.ShowDialog();
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        void OnKeypadTrim(Object sender, Object Value)
        {
            // The sender is the keypad built in the constructor, since these handlers are attached
            // only to it.
            keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;
            // When the keypad has paused live updates, a trim hooks the knob mirror again;
            // OnStopUpdateTextInput removes it.
            if (keypad.IsUpdateStopAwhile)
            {
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }
            // Trim sets use the property's own SetType, while Enter always sends a software set.
            // Values IsDot reports true for are not sent on trim.
            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(prop.PID, Value, prop.SetType);
            }
        }

        void OnKeypadEnter(Object sender, Object Value)
        {
            keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;
            if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(prop.PID, Value, E_Cpl2SetType.E_SET_SOFTWARE, keypad.DataType);
            }
            else
            {
                OnParamValueSet(prop.PID, Value, E_Cpl2SetType.E_SET_SOFTWARE);
            }
            // After the value is sent, the keypad is hidden and no knob stays master.
            keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        void OnKeypadCancel(Object sender)
        {
            // Cancel sends no value; it only clears the master knob.
            PageModel.MasterKnobControl = null;
        }

        void OnStopUpdateTextInput(Object sender, Object Value)
        {
            currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        void OnKeypadTextInputUpdated(Object sender, Object Value)
        {
            keypad.UpdateTextInput(Value.ToString());
        }

        #endregion
    }
}
