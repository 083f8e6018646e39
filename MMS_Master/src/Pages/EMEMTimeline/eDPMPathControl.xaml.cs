/*
 * Code-behind for a page that sets Tension, Continuity and Bias values on eDPM paths, either
 * through on-screen knobs or through one shared numeric keypad window. Clicking a knob records it
 * as the model's master knob and opens the keypad modally, pre-filled with the knob's value, range
 * and title. On Enter, the keypad's header text picks which path parameter ExecuteLevelSetPathType
 * receives. Knob value changes take the same route directly, keyed by the knob's title. When the
 * TCB knob canvas becomes visible, its three knobs are placed in the model's first three knob
 * slots.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for eDPMPathControl.xaml
    /// </summary>
    public partial class eDPMPathControl : PageBase
    {
        #region Members
        /// <summary>
        /// Created empty in the constructor, so these lists are never null once the page exists.
        /// </summary>
        List<string> selectedKeyerPathName;
        List<string> selectedWipePathName;
        List<string> selectedGlobalTEPathName;
        List<string> selectedTEPathName;
        /// <summary>
        /// One keypad window is built once in the constructor and reused for every knob click.
        /// </summary>
        SWR_Num_Input _keypad;
        /// <summary>
        /// Set false when the keypad is opened from a click; in OnKnobValueSet it holds the knob's
        /// hardware state only while the new value is applied.
        /// </summary>
        Boolean isKnobHardwareUsed;
        /// <summary>
        /// Knob that opened the keypad; its KnobValueChanged event is wired to
        /// OnKeypadTextInputUpdated while the dialog is open.
        /// </summary>
        MMS_Knob_Control currentKeypadKnob;
        #endregion

        public eDPMPathControl()
        {
            this.InitializeComponent();
            InitializeInput();
            // PageModel is the shared singleton instance, so the knob slots and master knob set
            // below live on that one model.
            PageModel = eDPMPathControlModel.Instance;
            this.selectedKeyerPathName = new List<string>();
            this.selectedWipePathName = new List<string>();
            this.selectedGlobalTEPathName = new List<string>();
            this.selectedTEPathName = new List<string>();

            // Setup Numinput default value
            _keypad = new SWR_Num_Input();
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(Keypad_Enter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(Keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);        
            // Making the main window the owner ties the keypad to that window when it is shown
            // with ShowDialog.
            _keypad.Owner = System.Windows.Application.Current.MainWindow;

            AssignTypePropertyChanged();
            AssignHoldPropertyChanged();

            SharedEnums.E_SystemModel enumSys = MMS_Window_Model.GetInstance().SystemModel;

            // Both key stacks are made visible with no condition.
            this.C5KeyStack.Visibility = Visibility.Visible;
            this.C6KeyStack.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// all action on the 0-9, clean, decimal sign on the top of input window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        void Keypad_Enter(object sender, object Value)
        {
            try
            {
                _keypad = (SWR_Num_Input)sender;

                // HeaderMsg was copied from the clicked knob's title, so a pad opened from the
                // Tension knob (header "Tension") sends Value to Path.Tension. Any other header
                // applies nothing but still closes the pad.
                switch (_keypad.HeaderMsg)
                {
                    case "Tension":
                        ExecuteLevelSetPathType(Path.Tension, Value);
                        break;
                    case "Continuity":
                        ExecuteLevelSetPathType(Path.Continuity, Value);
                        break;
                    case "Bias":
                        ExecuteLevelSetPathType(Path.Bias, Value);
                        break;
                    default:
                        break;
                }

                // Closing the pad also clears the model's master knob, the same reset
                // Keypad_Cancel performs.
                _keypad.Visibility = System.Windows.Visibility.Collapsed;
                PageModel.MasterKnobControl = null;

            }
            catch (Exception ex)
            {                
                LogManager.LogException(ex);
            }
        }

        void Keypad_Cancel(object sender)
        {
            try
            {                
                // Cancel applies no value; only the master knob selection is dropped.
                PageModel.MasterKnobControl = null;
              
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Execute the value manual setting for the knobs on each layer when the knob is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnExecuteKnobValueEnter(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                this.currentKeypadKnob = knob;
                this.isKnobHardwareUsed = false;

                //Keep track of the Selected Knob
                PageModel.MasterKnobControl = knob;

                // Show Input Pad
                if ((knob.KnobValue == null)) return;
                {
                    // Reached only when the knob has a value; on a null value the method returns
                    // early, leaving the knob set as master knob.
                    _keypad.Input = knob.KnobValue;
                    _keypad.HeaderMsg = knob.Title.ToString();
                    _keypad.KnobMax = knob.KnobValueMax;
                    _keypad.KnobMin = knob.KnobValueMin;
                    _keypad.Type = "eDPM";
                    _keypad.IsValueRestart = knob.IsValueRestart;
                    // A handler is added on every press and removed when the pad closes.
                    this.currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    // ShowDialog blocks until the keypad closes, so the unsubscribe below runs
                    // only after editing ends. Removing a newly built delegate works because
                    // delegates compare equal by target and method.
                    _keypad.ShowDialog();
                    this.currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Execute the value manual setting for the knobs on each layer when the knob is Set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                // The value is turned into a string and parsed with Convert.ToSingle under the
                // current culture, so "0.5" becomes 0.5f. Text that does not parse throws, the
                // exception is logged, and no path is changed.
                string val = Value.ToString();
                this.isKnobHardwareUsed = knob.IsKnobHardware;


                // Title selects the path parameter, using the same names the keypad header uses.
                switch (knob.Title.ToString())
                {
                    case "Tension":
                        ExecuteLevelSetPathType(Path.Tension, Convert.ToSingle(val));
                        break;
                    case "Continuity":
                        ExecuteLevelSetPathType(Path.Continuity, Convert.ToSingle(val));
                        break;
                    case "Bias":
                        ExecuteLevelSetPathType(Path.Bias, Convert.ToSingle(val));
                        break;
                    default:
                        break;
                }

                // The knob that just changed becomes the master knob, assigned only when it
                // differs from the current one.
                if (PageModel.MasterKnobControl != knob)
                {
                    PageModel.MasterKnobControl = knob;
                }
                // Resetting the flag limits the hardware state to the apply step above.
                this.isKnobHardwareUsed = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only a change to visible does anything; hiding a canvas leaves the master knob
                // and the knob slots untouched.
                if (Convert.ToBoolean(e.NewValue))
                {
                    //Clear master knob
                    PageModel.MasterKnobControl = null;

                    //if selected canvas visibility
                    FrameworkElement element = sender as FrameworkElement;

                    // The canvas name chooses the slot contents: TCBKnobs_Canvas maps slots 0, 1
                    // and 2 to Tension, Continuity and Bias, and any other canvas empties all
                    // three.
                    switch (element.Name)
                    {

                        case "TCBKnobs_Canvas":
                            PageModel.KnobControls[0] = this.Tension_Knob;
                            PageModel.KnobControls[1] = this.Continuity_Knob;
                            PageModel.KnobControls[2] = this.Bias_Knob;
                            break;
                        default:
                            PageModel.KnobControls[0] = null;
                            PageModel.KnobControls[1] = null;
                            PageModel.KnobControls[2] = null;
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
