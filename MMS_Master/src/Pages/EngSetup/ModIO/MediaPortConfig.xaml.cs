/*
 * Code-behind for a WPF settings page where the user edits crop, matte colour and timing values
 * with on-screen knobs and a numeric keypad dialog, and each value is passed to
 * MediaPortConfigVM's MasterModIOConfigModel. A value arrives either by turning a knob
 * (OnKnobValueSet) or by clicking one, which opens an SWR_Num_Input dialog whose Enter event calls
 * keypad_Enter; both paths end in SetKnobValues, which picks the setter from the knob's Tag
 * string. While the dialog is open, the knob's KnobValueChanged event feeds the keypad text, and
 * the keypad's Trim and StopUpdateTextInput events turn that feed on and off. Canvas visibility
 * and tab changes decide which knobs fill the page model's KnobControls slots and which parameter
 * toggle is checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CplClient;
using CsLib;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.ViewModels.EngSetup.ModIO;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Interaction logic for MediaPortConfig.xaml
    /// </summary>
    public partial class MediaPortConfig : PageBase
    {
        /// <summary>
        /// Name of the knob canvas most recently made visible, recorded by OnCanvasVisibleChanged.
        /// </summary>
        private string CanvasName { get; set; }

        /// <summary>
        /// Current instance of the MediaPortConfig class
        /// </summary>
        private static MediaPortConfig _this;
        /// <summary>
        /// Knob whose value the open keypad is editing; set on each knob click and used to attach
        /// and detach OnKeypadTextInputUpdated.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;

        /// <summary>
        /// Numeric keypad dialog; a knob click replaces it with a new instance, and OnKeypad_Trim
        /// replaces it with the dialog that raised the event.
        /// </summary>
        private SWR_Num_Input _keypad;
        public ICommand AutoCompleteCmd { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MediaPortConfig()
        {
            // Set before InitializeComponent so bindings created from the XAML resolve against
            // this view model, and before Resubscribe, which reads ViewModel from DataContext.
            this.DataContext = new MediaPortConfigVM();
            // Each construction overwrites the static field, so GetInstance returns the most
            // recently constructed page.
            _this = this;
            _keypad = new SWR_Num_Input();
            // This five-character limit is set only on this constructor-built instance.
            _keypad.CharLimit = 5;
            _keypad.Enter += keypad_Enter;
            _keypad.Cancel += keypad_Cancel;
            _keypad.Trim += OnKeypad_Trim;
            _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            _keypad.Owner = Application.Current.MainWindow;
            AutoCompleteCmd = new RelayCommand(ExecuteAutoCompleteCmd);
            InitializeComponent();
            // Runs after InitializeComponent so the view model subscribes once the page's controls
            // exist.
            Resubscribe();
        }
        
        /// <summary>
        /// Get this instance
        /// </summary>
        /// <returns></returns>
        public static MediaPortConfig GetInstance()
        {
            // Null until a page has been constructed.
            return _this;
        }

        /// <summary>
        /// Load event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                base.OnLoaded(sender, e);
                // Detaching after the first run means any later Loaded event does not call
                // base.OnLoaded through this handler again.
                Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Initialize page properties
        /// </summary>
        public override void Resubscribe()
        {
            // The view model subscribes first, then refreshes its HDR state, before the base class
            // does its own resubscription.
            ViewModel.Subscribe();
            ViewModel.UpdateHDR();
            base.Resubscribe();
        }

        /// <summary>
        /// Clean the page properties
        /// </summary>
        public override void CleanUpResources()
        {
            // View model state is reset before the base class cleans up its resources.
            ViewModel.ResetState();
            base.CleanUpResources();
        }

        private void ExecuteAutoCompleteCmd(object sender)
        {
        }

        /// <summary>
        /// Property for the Page Model
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return (MediaPortConfigVM)DataContext; }
            // The cast throws InvalidCastException if the value is not a MediaPortConfigVM.
            protected set { DataContext = (MediaPortConfigVM)value; }
        }

        /// <summary>
        /// Returns the view model associated with the page.
        /// </summary>
        public MediaPortConfigVM ViewModel
        {
            get { return (MediaPortConfigVM)DataContext; }
        }

        public ICommand CmdSetDynamicPayloadRange { get; set; }
        public ICommand CmdSetDynamicPayloadRangeBit { get; set; }
        public ICommand CmdSetDynamicColorSpace { get; set; }

        public ICommand CmdReEntryEnable { get; set; }

        /// <summary>
        /// Handler when a knob is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control CurrentMmsKc = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = CurrentMmsKc;
                _currentKeypadKnob = CurrentMmsKc;
                // The previous dialog is dropped, so each click builds a fresh SWR_Num_Input below
                // and wires it with the same four handlers as the constructor.
                _keypad = null;
                // The keypad opens only when the knob has both a value and a Tag; the Tag later
                // selects the setter in keypad_Enter.
                if (CurrentMmsKc.KnobValue != null && CurrentMmsKc.Tag != null)
                {
                    if (_keypad == null)
                        _keypad = new SWR_Num_Input();

                    _keypad.Input = CurrentMmsKc.KnobValue;
                    _keypad.Tag = CurrentMmsKc.Tag;
                    _keypad.HeaderMsg = CurrentMmsKc.Title;
                    // The knob's bounds are handed to the keypad along with its current value and
                    // title.
                    _keypad.KnobMax = CurrentMmsKc.KnobValueMax;
                    _keypad.KnobMin = CurrentMmsKc.KnobValueMin;

                    _keypad.Enter += keypad_Enter;
                    _keypad.Cancel += keypad_Cancel;
                    _keypad.Trim += OnKeypad_Trim;
                    _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
                    _keypad.IsValueRestart = CurrentMmsKc.IsValueRestart;
                    // Routes knob value changes into the keypad text while the dialog is open.
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                    _keypad.Owner = Application.Current.MainWindow;
                    // ShowDialog blocks until the dialog closes, so the unsubscribe on the next
                    // line runs only after the edit ends.
                    _keypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handler when Enter button on keypad is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void keypad_Enter(object sender, object Value)
        {
            if (_keypad == null)
                return;

            // The Tag copied from the knob, as a string, is the mode SetKnobValues switches on.
            string tag = _keypad.Tag.ToString();

            // The value is applied before the handlers are detached and the dialog hidden.
            SetKnobValues(Value, tag);

            _keypad.Enter -= keypad_Enter;
            _keypad.Cancel -= keypad_Cancel;
            _keypad.Trim -= OnKeypad_Trim;
            _keypad.StopUpdateTextInput -= OnStopUpdateTextInput;

            // Hides the dialog and releases the master knob so later knob turns are not tied to
            // this edit.
            _keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Handler when the Cancel button on keypad is clicked
        /// </summary>
        /// <param name="sender"></param>
        private void keypad_Cancel(object sender)
        {
            if (_keypad == null)
                return;

            // Same teardown as keypad_Enter, but no value is applied.
            _keypad.Enter -= keypad_Enter;
            _keypad.Cancel -= keypad_Cancel;
            _keypad.Trim -= OnKeypad_Trim;
            _keypad.StopUpdateTextInput -= OnStopUpdateTextInput;

            _keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Handler when a knob is turned
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control CurrentMmsKc = (MMS_Knob_Control)sender;

                // Makes the turned knob the page model's master knob, reassigning only when it
                // differs.
                if (!ReferenceEquals(PageModel.MasterKnobControl, CurrentMmsKc))
                    PageModel.MasterKnobControl = CurrentMmsKc;

                string mode = string.Empty;

                // A knob without a Tag gives a mode matching no case in SetKnobValues, so the turn
                // sets nothing.
                if (CurrentMmsKc.Tag != null)
                {
                    mode = CurrentMmsKc.Tag.ToString();
                }

                SetKnobValues(Value, mode);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SetKnobValues(object Value, string mode)
        {
            // Modes not listed fall through with no effect. Each case casts Value to the unit type
            // its setter takes, so a Value of another type throws InvalidCastException;
            // VerticalOffset converts instead, so a Value of 12 becomes the Int16 12.
            switch (mode)
            {
                case "HorizontalOffset":
                    ViewModel.MasterModIOConfigModel.SetHorizontalOffset((Float) Value);
                    break;
                case "VerticalOffset":
                    ViewModel.MasterModIOConfigModel.SetVerticalOffset(Convert.ToInt16(Value));
                    break;

                case "CropTop":
                    ViewModel.MasterModIOConfigModel.SetCropTop((Float) Value);
                    break;
                case "CropBottom":
                    ViewModel.MasterModIOConfigModel.SetCropBottom((Float) Value);
                    break;
                case "CropLeft":
                    ViewModel.MasterModIOConfigModel.SetCropLeft((Float) Value);
                    break;
                case "CropRight":
                    ViewModel.MasterModIOConfigModel.SetCropRight((Float) Value);
                    break;

                case "Hue":
                    ViewModel.MasterModIOConfigModel.SetHue((Degree) Value);
                    break;
                case "Saturation":
                    ViewModel.MasterModIOConfigModel.SetSaturation((Percent) Value);
                    break;
                case "Brightness":
                    ViewModel.MasterModIOConfigModel.SetBrightness((Percent) Value);
                    break;
            }
        }

        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only a canvas becoming visible is handled; hiding one changes nothing.
                bool isCanvasVisible = Convert.ToBoolean(e.NewValue);
                if (isCanvasVisible)
                {
                    // The master knob is cleared before the knob slots are remapped, so no knob
                    // from the previous canvas stays selected.
                    PageModel.MasterKnobControl = null;
                    FrameworkElement selectedElement = sender as FrameworkElement;
                    CanvasName = selectedElement.Name;
                    AdjustKnobProperties(selectedElement.Name);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void AdjustKnobProperties(string canvasName)
        {
            // KnobControls is filled by index 0 to 4; crop uses four slots, matte three, timing
            // slots 1 and 2, and unused slots are set to null. A name matching none of the three
            // canvases leaves the slots as they were.
            if (canvasName.Equals("CropKnobs_Canvas"))
            {
                PageModel.KnobControls[0] = CropTop_Knob;
                PageModel.KnobControls[1] = CropBottom_Knob;
                PageModel.KnobControls[2] = CropLeft_Knob;
                PageModel.KnobControls[3] = CropRight_Knob;
                PageModel.KnobControls[4] = null;
            }
            else if (canvasName.Equals("MatteKnobs_Canvas"))
            {
                // Matte knob properties are refreshed from the view model before the knobs are
                // placed in the slots.
                SetMatteKnobProperties();
                PageModel.KnobControls[0] = Matte_Hue_Knob;
                PageModel.KnobControls[1] = Matte_Sat_Knob;
                PageModel.KnobControls[2] = Matte_Bright_Knob;
                PageModel.KnobControls[3] = null;
                PageModel.KnobControls[4] = null;
            }
            else if (canvasName.Equals("TimingKnobs_Canvas"))
            {
                // Slot 0 stays empty, so the timing knobs occupy the second and third positions.
                PageModel.KnobControls[0] = null;
                PageModel.KnobControls[1] = HorizTiming_Knob;
                PageModel.KnobControls[2] = VertTiming_Knob;
                PageModel.KnobControls[3] = null;
                PageModel.KnobControls[4] = null;
            }
        }

        public void SetMatteKnobProperties()
        {
            Matte_Hue_Knob.KnobProperty = ViewModel.GetHueKnobProperty();
            Matte_Sat_Knob.KnobProperty = ViewModel.GetSaturationKnobProperty();
            Matte_Bright_Knob.KnobProperty = ViewModel.GetBrightnessKnobProperty();
        }

        private void OnParamCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isCanvasVisible = Convert.ToBoolean(e.NewValue);
                if (isCanvasVisible)
                {
                    FrameworkElement selectedElement = sender as FrameworkElement;
                    var selectedCanvasName = selectedElement.Name;
                    // Keeps the parameter toggles in step with the shown canvas: exactly one of
                    // timing or crop is checked, matte is unchecked, and the knob canvas is shown.
                    if (selectedCanvasName.Equals("MatchSetDefControl_Canvas"))
                    {
                        SetDefTiming_Params.IsChecked = true;
                        Knobs_Canvas.Visibility = Visibility.Visible;
                        SetCrop_Params.IsChecked = false;
                        SetMatte_Params.IsChecked = false;
                    }
                    else if (selectedCanvasName.Equals("CropMatteCanvas"))
                    {
                        SetCrop_Params.IsChecked = true;
                        SetMatte_Params.IsChecked = false;
                        SetDefTiming_Params.IsChecked = false;
                        Knobs_Canvas.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                // Takes the dialog raising the event as the current keypad.
                _keypad = (SWR_Num_Input) sender;
                var prop = _keypad.Tag as Devices.IProperty;
                // Reattaches the knob-to-keypad feed that OnStopUpdateTextInput detached.
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                }
                // Values for which MMSMasterHelper.IsDot returns true are not written to the
                // property.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    prop.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Pauses the knob-to-keypad feed until OnKeypad_Trim reattaches it.
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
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
                MMS_Knob_Control keypadKnobSender = sender as MMS_Knob_Control;

                // Only a knob whose Tag string matches the keypad's Tag string updates the keypad
                // text.
                if ((keypadKnobSender != null) && (keypadKnobSender.Tag.ToString().CompareTo(_keypad.Tag.ToString()) == 0))
                {
                    _keypad.UpdateTextInput(value.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabControl = sender as TabControl;
            var tabItemSelectedName = (tabControl.SelectedItem as TabItem).Name;
            // On the input/output tab the timing toggle is checked and the knobs shown only when
            // that toggle is visible; crop and matte are always cleared.
            if (tabItemSelectedName.CompareTo("InputOutputMode") == 0)
            {
                if (SetDefTiming_Params.Visibility == Visibility.Visible)
                {
                    SetDefTiming_Params.IsChecked = true;
                    Knobs_Canvas.Visibility = Visibility.Visible;
                }
                else
                {
                    SetDefTiming_Params.IsChecked = false;
                    Knobs_Canvas.Visibility = Visibility.Hidden;
                }
                SetCrop_Params.IsChecked = false;
                SetMatte_Params.IsChecked = false;
            }
            else if(tabItemSelectedName.CompareTo("HDR_Tab") == 0)
            {
                // The HDR tab unchecks every parameter toggle and hides the knob canvas.
                SetCrop_Params.IsChecked = false;
                SetMatte_Params.IsChecked = false;
                SetDefTiming_Params.IsChecked = false;
                Knobs_Canvas.Visibility = Visibility.Hidden;
            }
            else
            {
                // Every other tab defaults to the crop parameters with the knob canvas visible.
                SetCrop_Params.IsChecked = true;
                SetMatte_Params.IsChecked = false;
                SetDefTiming_Params.IsChecked = false;
                Knobs_Canvas.Visibility = Visibility.Visible;
            }          
        }
    }
}
