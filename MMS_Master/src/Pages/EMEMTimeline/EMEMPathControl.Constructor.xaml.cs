/*
 * Builds the EMEM path control page on the shared PathControlModel. The page model is set after
 * InitializeComponent, and the Full and Half path group name lists are created. The numeric keypad
 * is created once, with its Enter, Cancel, Trim and StopUpdateTextInput events wired to the keypad
 * handlers in the menu events code, which all reuse this one instance.
 */
using System;
using System.Collections.Generic;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class EMEMPathControl
    {
        public EMEMPathControl()
        {
            this.InitializeComponent();
            PageModel = PathControlModel.Instance;

            // The Full and Half selection lists start empty; the group toggles add and remove
            // names in them.
            selectedFullABUPathName = new List<String>();
            selectedFullKeyerPathName = new List<String>();
            selectedFullSimpleKeyerPathName = new List<String>();
            selectedFullTranPathName = new List<String>();
            selectedFullWipePathName = new List<String>();
            selectedFullGlobalTEPathName = new List<String>();
            selectedFullTEPathName = new List<String>();
            selectedHalfABUPathName = new List<String>();
            selectedHalfKeyerPathName = new List<String>();
            selectedHalfSimpleKeyerPathName = new List<String>();
            selectedHalfTranPathName = new List<String>();
            selectedHalfWipePathName = new List<String>();
            selectedHalfGlobalTEPathName = new List<String>();
            selectedHalfTEPathName = new List<String>();

            // The keypad is reused for every knob entry. Its Owner is the application's main
            // window, so the ShowDialog in OnExecuteKnobValueEnter opens it as a dialog of that
            // window.
            _keypad = new SWR_Num_Input();
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(Keypad_Enter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(Keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Owner = System.Windows.Application.Current.MainWindow;

            // The page model's knob slots: tension, continuity and bias.
            PathControlModel.Instance.KnobControls = new MMS_Knob_Control[5];
        }
    }
}
