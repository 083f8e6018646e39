/*
 * Code-behind for an I/O configuration page. It sets an IOConfigVM as its DataContext and lets the
 * user edit crop, matte and timing values, either by turning a knob or through a modal numeric
 * keypad. Knob turns, keypad Enter and keypad Trim all pass their value to SetKnobValues, which
 * uses the knob's Tag string to pick a MasterConvConfigModel setter. When a knob canvas becomes
 * visible, AdjustKnobProperties fills PageModel.KnobControls slots 0 to 4 with that canvas's
 * knobs. While the keypad is open, knob changes are copied into its text through a
 * KnobValueChanged subscription that the keypad's Trim and StopUpdateTextInput events add and
 * remove. Tab and canvas handlers keep the Crop, Matte and Timing toggles and the visibility of
 * Knobs_Canvas matched to the current view.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;

using MMS_Master.CustomControls;
using MMS_Master.ViewModels.EngSetup.ModIO;
using CplClient;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Interaction logic for IOConfig.xaml
    /// </summary>
    public partial class IOConfig : PageBase
    {
        /// <summary>
        /// The constructor assigns this object as the DataContext. PageModel and ViewModel read
        /// DataContext back by casting it, while IOConfigVM_Instance keeps returning this field
        /// even after the PageModel setter replaces DataContext.
        /// </summary>
        public MMS_Master.ViewModels.EngSetup.ModIO.IOConfigVM _IOConfigVM_Instance = new IOConfigVM() ;
        /// <summary>
        /// Each constructor call overwrites this field, so GetInstance returns the most recently
        /// constructed page, or null before any page has been constructed.
        /// </summary>
        private static IOConfig _this;
        /// <summary>
        /// Knob currently being edited by the keypad; the dialog path, OnKeypad_Trim and
        /// OnStopUpdateTextInput add or remove the KnobValueChanged handler on it, so it must be
        /// set before those keypad events fire.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        public IOConfig()
        {
            // DataContext is assigned before InitializeComponent, so the view model is already in
            // place when the XAML elements are built.
            this.DataContext = _IOConfigVM_Instance;
            _this = this;
            
            // This first keypad gets CharLimit 5, but OnExecuteKnobValueEnter replaces _keypad
            // with a new instance without setting CharLimit, so the limit holds only until the
            // first knob click.
            _keypad = new SWR_Num_Input();
            _keypad.CharLimit = 5;
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Owner = Application.Current.MainWindow;
            InitializeComponent();
        }
                
        public MMS_Master.ViewModels.EngSetup.ModIO.IOConfigVM IOConfigVM_Instance
        {
            get
            {
                return _IOConfigVM_Instance;
            }
        }

        //Return the instance of this class
        public static IOConfig GetInstance()
        {
            return _this;
        }
        
        /// <summary>
        /// The getter and the setter both cast to IOConfigVM, so any non-null value of another type
        /// throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return (MMS_Master.ViewModels.EngSetup.ModIO.IOConfigVM)this.DataContext;
            }

            protected set
            {
                this.DataContext = (MMS_Master.ViewModels.EngSetup.ModIO.IOConfigVM)value;
            }
        }
       
        public MMS_Master.ViewModels.EngSetup.ModIO.IOConfigVM ViewModel
        {
            get
            {
                return (MMS_Master.ViewModels.EngSetup.ModIO.IOConfigVM)this.DataContext;
            }
        }

        /// <summary>
        /// Name of the knob canvas that last became visible, recorded by OnCanvasVisibleChanged.
        /// </summary>
        private string CanvasName
        { get; set; }

        /// <summary>
        /// Crop step used by OnKnobValueSet for hardware knobs; it is also subtracted from the 16
        /// and 9 limits there, giving thresholds of 15.921 for left and right and 8.921 for top and
        /// bottom.
        /// </summary>
        double newCropScale = 0.078;
        
        /// <summary>
        /// UpdateHDR runs before the view model subscribes, and the base class's Resubscribe runs
        /// last.
        /// </summary>
        public override void Resubscribe()
        {
            ViewModel.UpdateHDR();
            ViewModel.Subscribe();
            base.Resubscribe();
        }
        
        /// <summary>
        /// The view model is disposed first, then the page state resets run, and base cleanup comes
        /// last.
        /// </summary>
        public override void CleanUpResources()
        {
            ViewModel.Dispose();
            // Reset Page States
            ResetSystemConfigState();
            ResetSystemSwitcherState();
            ResetAuxBusMappingPerSuiteState();
            ResetMatchDefsEngStates();
            ResetSetDefsEngStates();
            base.CleanUpResources();
        }

        public System.Windows.Input.ICommand CmdReEntryEnable
        {
            get; set;
        }

        /// <summary>
        /// Opens the modal keypad for the clicked knob, copying its value, Tag, title, limits and
        /// IsValueRestart. Nothing is shown unless both KnobValue and Tag are non-null, because the
        /// Tag later selects the setter in SetKnobValues.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control eventBuilder = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = eventBuilder;
                _currentKeypadKnob = eventBuilder;

                // _keypad is cleared on every click, so if the knob has no value or Tag it stays
                // null and keypad_Enter and keypad_Cancel return early.
                _keypad = null;

                if (eventBuilder.KnobValue != null && eventBuilder.Tag != null)
                {
                    if (_keypad == null)
                        _keypad = new SWR_Num_Input();
                    _keypad.Input = eventBuilder.KnobValue;
                    _keypad.Tag = eventBuilder.Tag;
                    _keypad.HeaderMsg = eventBuilder.Title;
                    _keypad.KnobMax = eventBuilder.KnobValueMax;
                    _keypad.KnobMin = eventBuilder.KnobValueMin;
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                    _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                    _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                    _keypad.IsValueRestart = eventBuilder.IsValueRestart;
                    // While the dialog is open, turning this knob pushes its new value into the
                    // keypad text through OnKeypadTextInputUpdated.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    _keypad.Owner = Application.Current.MainWindow;
                    // Show the Keypad
                    _keypad.ShowDialog();
                    // ShowDialog blocks until the keypad closes, so this removal runs only after
                    // Enter or Cancel has been handled.
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// Applies the typed value unless MMSMasterHelper.IsDot returns true for it, then detaches
        /// the keypad handlers, hides the keypad and clears MasterKnobControl.
        /// </summary>
        protected void keypad_Enter(object sender, object Value)
        {
            if(_keypad == null)
                return;
            // _keypad.Tag was copied from the knob's Tag, so the same string that identified the
            // knob chooses the setter.
            String tag = _keypad.Tag.ToString();
            if (!MMSMasterHelper.IsDot(Value))
            {                
                SetKnobValues(Value, tag);
            }
            
            // Remove Event Handler to prevent memory leaks
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Visibility = Visibility.Collapsed;

            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Performs the same teardown as keypad_Enter without applying a value, so the knob keeps
        /// whatever the Trim events have already set.
        /// </summary>
        private void keypad_Cancel(object sender)
        {
            if (_keypad == null)
                return;

            // Remove Event Handler to prevent memory leaks
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Visibility = Visibility.Collapsed;

            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Handles a value set by turning a knob; every path ends in SetKnobValues with the value
        /// either unchanged or moved toward the knob's current value by newCropScale.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control eventBuilder = (MMS_Knob_Control)sender;

                // MasterKnobControl is reassigned only when it points to a different knob.
                if (PageModel.MasterKnobControl != eventBuilder)
                    PageModel.MasterKnobControl = eventBuilder;

                // A knob without a Tag leaves mode empty, which matches no case in SetKnobValues,
                // so its value is dropped.
                String mode = String.Empty;
                if (eventBuilder.Tag != null)
                {
                    mode = eventBuilder.Tag.ToString();
                }

                // The value is adjusted only for a hardware crop knob whose current magnitude is
                // below the limit. Example: a CropLeft knob at 5.0 is below 16 - 0.078 - 0.001 =
                // 15.921; turned to 5.5 at 3840x2160 output, it gets 5.5 - 0.078 = 5.422, and
                // turned to 4.5 it gets 4.5 + 0.078 = 4.578.
                if (eventBuilder.IsKnobHardware &&
                    ((mode.CompareTo("CropLeft")==0 && Math.Abs((float)(CplClient.Float)eventBuilder.KnobValue) < 16d - newCropScale - .001) ||
                    (mode.CompareTo("CropRight") == 0 && Math.Abs((float)(CplClient.Float)eventBuilder.KnobValue) < 16d - newCropScale - .001) ||
                    (mode.CompareTo("CropTop") == 0 && Math.Abs((float)(CplClient.Float)eventBuilder.KnobValue) < 9d - newCropScale - .001) ||
                    (mode.CompareTo("CropBottom") == 0 && Math.Abs((float)(CplClient.Float)eventBuilder.KnobValue) < 9d - newCropScale - .001)))
                {
                    if (ViewModel.MasterConvConfigModel.IsOutput)
                    {
                        if (ViewModel.MasterConvConfigModel.ScalerLineRate == SharedEnums.E_ScalerLineRate.Output3840x2160 || ViewModel.MasterConvConfigModel.ScalerLineRate == SharedEnums.E_ScalerLineRate.Output4096x2160)
                        {
                            CplClient.Float newValue = ((float)(CplClient.Float)Value > (float)(CplClient.Float)eventBuilder.KnobValue) ? (CplClient.Float)((float)(CplClient.Float)Value - newCropScale) : (CplClient.Float)((float)(CplClient.Float)Value + newCropScale);
                            SetKnobValues(newValue, mode);
                        }
                        else
                        {
                            SetKnobValues(Value, mode);
                        }
                    }
                    else
                    {
                        // When MasterConvConfigModel is not an output, the same adjustment applies
                        // only if PageModelBase.isQuadLinkFrameVideoMode is true for the view
                        // model's VideoMode.
                        if (PageModelBase.isQuadLinkFrameVideoMode(ViewModel.VideoMode))
                        {
                            CplClient.Float newValue = ((float)(CplClient.Float)Value > (float)(CplClient.Float)eventBuilder.KnobValue) ? (CplClient.Float)((float)(CplClient.Float)Value - newCropScale) : (CplClient.Float)((float)(CplClient.Float)Value + newCropScale);
                            SetKnobValues(newValue, mode);
                        }
                        else
                        {
                            SetKnobValues(Value, mode);
                        }
                    }
                }
                else
                {
                    SetKnobValues(Value, mode);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps the mode string to one MasterConvConfigModel setter and casts Value to the type
        /// that setter takes. A Value of any other runtime type throws InvalidCastException, and
        /// VerticalOffset goes through Convert.ToInt16, which throws OverflowException outside the
        /// Int16 range. Unknown modes are ignored.
        /// </summary>
        private void SetKnobValues(object Value, string mode)
        {
            switch (mode)
            {
                case "HorizontalOffset":
                    ViewModel.MasterConvConfigModel.SetHorizontalOffset((CplClient.Float)Value);
                    break;
                case "VerticalOffset":
                    ViewModel.MasterConvConfigModel.SetVerticalOffset(Convert.ToInt16(Value));
                    break;
                case "CropTop":
                    ViewModel.MasterConvConfigModel.SetCropTop((CplClient.Float)Value);
                    break;
                case "CropBottom":
                    ViewModel.MasterConvConfigModel.SetCropBottom((CplClient.Float)Value);
                    break;
                case "CropLeft":
                    ViewModel.MasterConvConfigModel.SetCropLeft((CplClient.Float)Value);
                    break;
                case "CropRight":
                    ViewModel.MasterConvConfigModel.SetCropRight((CplClient.Float)Value);
                    break;
                case "Hue":
                    ViewModel.MasterConvConfigModel.SetHue((CplClient.Degree)Value);
                    break;
                case "Saturation":
                    ViewModel.MasterConvConfigModel.SetSaturation((CplClient.Percent)Value);
                    break;
                case "Brightness":
                    ViewModel.MasterConvConfigModel.SetBrightness((CplClient.Percent)Value);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Acts only when a canvas becomes visible: it clears MasterKnobControl and reassigns the
        /// knob slots by canvas name. A sender that is not a FrameworkElement ends in the catch
        /// block, which only logs.
        /// </summary>
        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isVisible = Convert.ToBoolean(e.NewValue);
                if (isVisible)
                {
                    PageModel.MasterKnobControl = null;
                    FrameworkElement targetElement = sender as FrameworkElement;
                    CanvasName = targetElement.Name;
                    AdjustKnobProperties(targetElement.Name);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes all five slots of PageModel.KnobControls, setting unused slots to null so knobs
        /// from a previously shown canvas are not left in the array. The timing canvas uses slots 1
        /// and 2 and leaves slot 0 empty, and an unrecognized name leaves the array untouched.
        /// </summary>
        public void AdjustKnobProperties(string canvasName)
        {
            if (canvasName.Equals("CropKnobs_Canvas"))
            {
                // Assign the Knob Controls from the VMS Pool
                PageModel.KnobControls[0] = CropTop_Knob;
                PageModel.KnobControls[1] = CropBottom_Knob;
                PageModel.KnobControls[2] = CropLeft_Knob;
                PageModel.KnobControls[3] = CropRight_Knob;
                PageModel.KnobControls[4] = null;
            }
            else if (canvasName.Equals("MatteKnobs_Canvas"))
            {
                // Matte knob properties are loaded from the view model before the knobs are placed
                // in the slots.
                SetMatteKnobProperties();

                // Assign the Knob Controls from the VMS Pool
                PageModel.KnobControls[0] = Matte_Hue_Knob;
                PageModel.KnobControls[1] = Matte_Sat_Knob;
                PageModel.KnobControls[2] = Matte_Bright_Knob;
                PageModel.KnobControls[3] = null;
                PageModel.KnobControls[4] = null;


            }
            else if (canvasName.Equals("TimingKnobs_Canvas"))
            {
                // Assign the Knob Controls from the VMS Pool
                PageModel.KnobControls[0] = null;
                PageModel.KnobControls[1] = HorizTiming_Knob;
                PageModel.KnobControls[2] = VertTiming_Knob;
                PageModel.KnobControls[3] = null;
                PageModel.KnobControls[4] = null;
            }
        }

        
        /// <summary>
        /// Copies the hue, saturation and brightness knob properties from the view model onto the
        /// three matte knobs each time the matte canvas is shown.
        /// </summary>
        public void SetMatteKnobProperties()
        {
            Matte_Hue_Knob.KnobProperty = ViewModel.GetHueKnobProperty();
            Matte_Sat_Knob.KnobProperty = ViewModel.GetSaturationKnobProperty();
            Matte_Bright_Knob.KnobProperty = ViewModel.GetBrightnessKnobProperty();
        }

        /// <summary>
        /// When a parameter canvas is shown, checks the Timing toggle for MatchSetDefControl_Canvas
        /// or the Crop toggle for CropMatteCanvas, leaves every toggle unchecked for any other
        /// canvas, and makes Knobs_Canvas visible in every case.
        /// </summary>
        private void OnParamCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isVisible = Convert.ToBoolean(e.NewValue);
                if (isVisible)
                {
                    FrameworkElement targetElement = sender as FrameworkElement;
                    string name = targetElement.Name;
                    if (name.Equals("MatchSetDefControl_Canvas"))
                    {
                        SetDefTiming_Params.IsChecked = true;
                        Knobs_Canvas.Visibility = Visibility.Visible;
                        SetCrop_Params.IsChecked = false;
                        SetMatte_Params.IsChecked = false;
                    }
                    else if (name.Equals("CropMatteCanvas"))
                    {
                        SetCrop_Params.IsChecked = true;
                        SetMatte_Params.IsChecked = false;
                        SetDefTiming_Params.IsChecked = false;
                        Knobs_Canvas.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        SetDefTiming_Params.IsChecked = false;
                        Knobs_Canvas.Visibility = Visibility.Visible;
                        SetCrop_Params.IsChecked = false;
                        SetMatte_Params.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shared keypad reference: OnExecuteKnobValueEnter recreates it for each edit,
        /// OnKeypad_Trim reassigns it from the event sender, and the Enter, Cancel and text-update
        /// handlers all read its Tag.
        /// </summary>
        private SWR_Num_Input _keypad;

        /// <summary>
        /// Applies the value while the user is still typing. When the keypad reports
        /// IsUpdateStopAwhile, the knob-to-keypad subscription is added again, and any value for
        /// which IsDot is false goes straight to SetKnobValues.
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                _keypad = (SWR_Num_Input)sender;
                if(_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
                if ( !(MMSMasterHelper.IsDot(Value)))
                {
                    String tag = _keypad.Tag.ToString();
                    SetKnobValues(Value, tag);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches the knob-to-keypad subscription so knob changes stop reaching the keypad text;
        /// OnKeypad_Trim adds it back when IsUpdateStopAwhile is set.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Forwards a knob's new value only when that knob's Tag string equals the keypad's Tag, so
        /// turning a different knob cannot change the text being edited.
        /// </summary>
        private void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                if(knob != null && knob.Tag.ToString().CompareTo(_keypad.Tag.ToString()) == 0)
                {
                    _keypad.UpdateTextInput(value.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Updates the toggles to match the selected tab. InputOutputMode checks Timing and shows
        /// Knobs_Canvas only when the Timing toggle is visible, otherwise it hides the canvas.
        /// HDR_Tab unchecks all three toggles, hides the knobs and is the only tab that leaves
        /// IsHDRTabSelected true. Any other tab selects Crop and shows the knobs.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tabcontrol = sender as TabControl;
            String tabname = (tabcontrol.SelectedItem as TabItem).Name;

            if (tabname.CompareTo("InputOutputMode") == 0)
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
                ViewModel.IsHDRTabSelected = false;
            }
            else if (tabname.CompareTo("HDR_Tab") == 0 )
            {
                SetCrop_Params.IsChecked = false;
                SetMatte_Params.IsChecked = false;
                SetDefTiming_Params.IsChecked = false;
                Knobs_Canvas.Visibility = Visibility.Hidden;
                ViewModel.IsHDRTabSelected = true;
            }
            else 
            {
                SetCrop_Params.IsChecked = true;
                SetMatte_Params.IsChecked = false;
                SetDefTiming_Params.IsChecked = false;
                Knobs_Canvas.Visibility = Visibility.Visible;
                ViewModel.IsHDRTabSelected = false;
            }
        }
        
    }
}
