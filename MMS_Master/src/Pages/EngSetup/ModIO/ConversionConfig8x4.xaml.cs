/*
 * Lets the user set crop, horizontal and vertical timing offsets, and matte hue, saturation and
 * brightness through knob controls, passing each value to a setter on the view model's
 * MasterModIOConfigModel chosen by the knob's Tag string. A value comes either straight from a
 * knob (OnKnobValueSet) or from a modal numeric keypad opened by clicking a knob, whose Enter,
 * Cancel, Trim and StopUpdateTextInput events are handled here. While the keypad is open, the
 * knob's KnobValueChanged event is linked to the keypad text, so turning the knob updates what the
 * keypad shows. When a knob canvas becomes visible, its knobs are placed into the
 * PageModel.KnobControls slots.
 */
namespace MMS_Master.Pages.EngSetup.ModIO
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Devices;
    using CplClient;
    using MMS_Master;
    using MMS_Master.ViewModels;
    using MMS_Master.Pages;
    using MMS_Master.CustomControls;
    using MMS_Master.Pages.EngSetup.ModIO;
    using MMS_Master.ViewModels.EngSetup.ModIO;
    using LogNut;
    using SharedEnums;

    public partial class ConversionConfig8x4 : PageBase
    {
        /// <summary>
        /// Holds the most recently constructed page and is returned by GetInstance; it is set in
        /// the constructor and the code here never resets it.
        /// </summary>
        private static ConversionConfig8x4 _this;
        /// <summary>
        /// Knob that the open keypad is editing; the Trim and StopUpdateTextInput handlers use it
        /// to attach and detach OnKeypadTextInputUpdated.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// Replaced by a new keypad each time a knob is clicked, and replaced again by the sender
        /// in OnKeypad_Trim.
        /// </summary>
        private SWR_Num_Input _keypad;

        public ConversionConfig8x4()
        {
            // The view model is assigned before InitializeComponent, so bindings in the XAML find
            // it as the elements are created.
            DataContext = new ConversionConfig8x4VM();
            ConversionConfig8x4._this = this;

            _keypad = new MMS_Master.CustomControls.SWR_Num_Input();
            _keypad.CharLimit = 5;
            _keypad.Enter += new MMS_Master.CustomControls.SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel += new MMS_Master.CustomControls.SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Owner = Application.Current.MainWindow;
            InitializeComponent();
        }

        public static ConversionConfig8x4 GetInstance()
        {
            return _this;
        }

        public override PageModelBase PageModel
        {
            get { return (ConversionConfig8x4VM)this.DataContext; }
            // The value is cast through object to ConversionConfig8x4VM, so assigning any other
            // PageModelBase type throws InvalidCastException.
            protected set { this.DataContext = (ConversionConfig8x4VM)(object)value; }
        }

        public ConversionConfig8x4VM ViewModel
        {
            get { return (ConversionConfig8x4VM)this.DataContext; }
        }

        public override void Resubscribe()
        {
            ViewModel.Subscribe();
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            // The view model is disposed first, then each group of page state is reset, and the
            // base cleanup runs last.
            ViewModel.Dispose();

            ResetMatchDefsStates();
            ResetSetDefsStates();

            ResetMatchDefsEngStates();
            ResetSetDefsEngStates();

            ResetOutputMappingState();
            ResetAuxBusMappingPerSuiteState();

            ResetSystemConfigState();
            ResetSystemSwitcherState();

            base.CleanUpResources();
        }

        private string CanvasName { get; set; }

        /// <summary>
        /// Amount moved off a hardware crop knob step in 2048x1080 output or 4K-frame input modes.
        /// The limits in OnKnobValueSet are 16.0 - 0.078 - 0.001 = 15.921 for left and right and
        /// 9.0 - 0.079 = 8.921 for top and bottom.
        /// </summary>
        private double newCropScale = 0.078d;

        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = knob;
                _currentKeypadKnob = knob;

                // Each click gets a fresh keypad, so its handlers are attached exactly once. If
                // the knob has no KnobValue or no Tag, no dialog opens and _keypad stays null,
                // which makes keypad_Enter and keypad_Cancel return at once.
                _keypad = null;
                if (knob.KnobValue != null && knob.Tag != null)
                {
                    if (_keypad == null) _keypad = new MMS_Master.CustomControls.SWR_Num_Input();
                    _keypad.Input = knob.KnobValue;
                    _keypad.Tag = knob.Tag;
                    _keypad.HeaderMsg = knob.Title;
                    _keypad.KnobMax = knob.KnobValueMax;
                    _keypad.KnobMin = knob.KnobValueMin;
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                    _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                    _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                    _keypad.IsValueRestart = knob.IsValueRestart;
                    // ShowDialog blocks until the keypad closes, so the knob-to-keypad link is
                    // attached just before it and removed just after it, and knob turns reach the
                    // keypad only while it is open.
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                    _keypad.Owner = Application.Current.MainWindow;
                    _keypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void keypad_Enter(object sender, object Value)
        {
            if (_keypad == null) return;

            // The Tag was copied from the clicked knob when the keypad opened and picks the setter
            // in SetKnobValues. Exceptions from SetKnobValues are not caught here.
            string mode = _keypad.Tag.ToString();
            SetKnobValues(Value, mode);

            // Removing a newly created delegate works because delegates compare equal when they
            // share target and method.
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= OnKeypad_Trim;
            _keypad.StopUpdateTextInput -= OnStopUpdateTextInput;
            _keypad.Visibility = Visibility.Hidden;
            // Clears the master knob set when the keypad opened.
            PageModel.MasterKnobControl = null;
        }

        private void keypad_Cancel(object sender)
        {
            if (_keypad == null) return;
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= OnKeypad_Trim;
            _keypad.StopUpdateTextInput -= OnStopUpdateTextInput;
            _keypad.Visibility = Visibility.Hidden;
            PageModel.MasterKnobControl = null;
        }

        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                // A sender that is not a knob throws here, and the catch logs it.
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;

                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;

                // With no Tag the mode stays empty, and SetKnobValues falls to its default and
                // changes nothing.
                string mode = string.Empty;
                if (knob.Tag != null)
                {
                    mode = knob.Tag.ToString();
                }

                // The adjustment applies only to a hardware knob on a crop mode whose current
                // value is below the limit in magnitude. For example, CropLeft at 10.0 is below
                // 15.921 and is adjusted, while 15.95 is passed through unchanged.
                if ((knob.IsKnobHardware) &&
                    (((mode.CompareTo("CropLeft") == 0) && (Math.Abs((float)(Float)knob.KnobValue) < 16.0 - newCropScale - 0.001)) ||
                     ((mode.CompareTo("CropRight") == 0) && (Math.Abs((float)(Float)knob.KnobValue) < 16.0 - newCropScale - 0.001)) ||
                     ((mode.CompareTo("CropTop") == 0) && (Math.Abs((float)(Float)knob.KnobValue) < 9.0 - newCropScale - 0.001)) ||
                     ((mode.CompareTo("CropBottom") == 0) && (Math.Abs((float)(Float)knob.KnobValue) < 9.0 - newCropScale - 0.001))))
                {
                    // For outputs the choice rests on ScalerLineRate being 2048x1080 at 60 or 30;
                    // for inputs it rests on is4kFrameVideoMode of the page's VideoMode.
                    if (ViewModel.MasterModIOConfigModel.IsOutput)
                    {
                        if ((ViewModel.MasterModIOConfigModel.ScalerLineRate == E_ScalerLineRate.VIDEOMODE_2048x1080_60) ||
                            (ViewModel.MasterModIOConfigModel.ScalerLineRate == E_ScalerLineRate.VIDEOMODE_2048x1080_30))
                        {
                            // Shortens the step by newCropScale in whichever direction the knob
                            // moved. With a current value of 2.0, a new value of 2.5 becomes 2.422
                            // and 1.5 becomes 1.578. An unchanged value takes the else branch and
                            // gains 0.078.
                            Float value = ((float)(Float)Value) > ((float)(Float)knob.KnobValue) ? ((Float)(((float)(Float)Value) - newCropScale)) : ((Float)(((float)(Float)Value) + newCropScale));
                            SetKnobValues(value, mode);
                        }
                        else
                        {
                            SetKnobValues(Value, mode);
                        }
                    }
                    else
                    {
                        if (PageModelBase.is4kFrameVideoMode(ViewModel.VideoMode))
                        {
                            Float value = ((float)(Float)Value) > ((float)(Float)knob.KnobValue) ? ((Float)(((float)(Float)Value) - newCropScale)) : ((Float)(((float)(Float)Value) + newCropScale));
                            SetKnobValues(value, mode);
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
        /// VerticalOffset goes through Convert.ToInt16, which throws on values outside the Int16
        /// range. Every other mode casts directly to Float, Degree or Percent and throws
        /// InvalidCastException on another type. Unknown modes do nothing.
        /// </summary>
        private void SetKnobValues(object Value, string mode)
        {
            switch (mode)
            {
                case "HorizontalOffset":
                    {
                        ViewModel.MasterModIOConfigModel.SetHorizontalOffset((Float)Value);
                        break;
                    }
                case "VerticalOffset":
                    {
                        ViewModel.MasterModIOConfigModel.SetVerticalOffset(Convert.ToInt16(Value));
                        break;
                    }
                case "CropTop":
                    {
                        ViewModel.MasterModIOConfigModel.SetCropTop((Float)Value);
                        break;
                    }
                case "CropBottom":
                    {
                        ViewModel.MasterModIOConfigModel.SetCropBottom((Float)Value);
                        break;
                    }
                case "CropLeft":
                    {
                        ViewModel.MasterModIOConfigModel.SetCropLeft((Float)Value);
                        break;
                    }
                case "CropRight":
                    {
                        ViewModel.MasterModIOConfigModel.SetCropRight((Float)Value);
                        break;
                    }
                case "Hue":
                    {
                        ViewModel.MasterModIOConfigModel.SetHue((Degree)Value);
                        break;
                    }
                case "Saturation":
                    {
                        ViewModel.MasterModIOConfigModel.SetSaturation((Percent)Value);
                        break;
                    }
                case "Brightness":
                    {
                        ViewModel.MasterModIOConfigModel.SetBrightness((Percent)Value);
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the change to visible does any work; becoming hidden is ignored.
                bool isCampVisible = System.Convert.ToBoolean(e.NewValue);
                if (isCampVisible)
                {
                    // No knob stays marked as master when the set of visible knobs changes.
                    PageModel.MasterKnobControl = null;
                    FrameworkElement camp = sender as FrameworkElement;
                    CanvasName = camp.Name;
                    AdjustKnobProperties(camp.Name);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Fills the five KnobControls slots for the canvas whose name matches, setting unused
        /// slots to null; a name that matches none of them leaves the slots as they were. The
        /// timing knobs occupy slots 1 and 2, and slot 0 is left null.
        /// </summary>
        public void AdjustKnobProperties(string canvasName)
        {
            if (canvasName.Equals(CropKnobs_Canvas.Name))
            {
                PageModel.KnobControls[0] = CropTop_Knob;
                PageModel.KnobControls[1] = CropBottom_Knob;
                PageModel.KnobControls[2] = CropLeft_Knob;
                PageModel.KnobControls[3] = CropRight_Knob;
                PageModel.KnobControls[4] = null;
            }
            else if (canvasName.Equals(MatteKnobs_Canvas.Name))
            {
                // The matte knob properties are refreshed from the view model before the knobs are
                // placed in the slots.
                SetMatteKnobProperties();

                PageModel.KnobControls[0] = Matte_Hue_Knob;
                PageModel.KnobControls[1] = Matte_Sat_Knob;
                PageModel.KnobControls[2] = Matte_Bright_Knob;
                PageModel.KnobControls[3] = null;
                PageModel.KnobControls[4] = null;
            }
            else if (canvasName.Equals(TimingKnobs_Canvas.Name))
            {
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
                bool isCampVisible = System.Convert.ToBoolean(e.NewValue);
                if (isCampVisible)
                {
                    FrameworkElement camp = sender as FrameworkElement;
                    // This local hides the CanvasName property, which therefore is not updated by
                    // this handler.
                    string CanvasName = camp.Name;

                    if (CanvasName.Equals(EnchiladaMatchSetDefControl_Canvas.Name))
                    {
                        //Timing parameters collapsed by default
                        if (EnchiladaSetDefTiming_Params.Visibility != Visibility.Visible)
                        {
                            EnchiladaSetDefTiming_Params.IsChecked = false;
                        }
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
                _keypad = (MMS_Master.CustomControls.SWR_Num_Input)sender;
                // The keypad's Tag is used as the property to write, so a Tag that is not an
                // IProperty makes the assignment below throw, and the catch logs it.
                IProperty currentProperty = _keypad.Tag as IProperty;
                // When the keypad had paused updates, the knob link removed by
                // OnStopUpdateTextInput is attached again.
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                }

                // Values for which MMSMasterHelper.IsDot returns true are not written to the
                // property.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    currentProperty.Property = Value;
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
                // Stops knob changes from overwriting the keypad text until a Trim attaches the
                // link again.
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
                MMS_Knob_Control knob = sender as MMS_Knob_Control;

                // Only changes from the knob whose Tag matches the keypad's Tag reach the keypad
                // text. A knob with a null Tag throws here, and the catch logs it.
                if ((knob != null) && knob.Tag.ToString().CompareTo(_keypad.Tag.ToString()) == 0)
                {
                    _keypad.UpdateTextInput(value.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
