/*
 * Turns knob turns, on-screen keypad entries and routed commands on the EMEM timeline page into
 * calls on SystemResources.Frame.MasterEMEMLevel and its device properties. Cursor, jog,
 * effect-duration and timeline-start values are sent as a one-byte type code followed by the bytes
 * of a short or float, reversed from BitConverter's machine order by SwapByteOrder. One
 * SWR_Num_Input keypad is reused by every source. OnExecuteKnobValueEnter or SetPropertyFromKeypad
 * fill it, record the source and its Name as the keypad Tag, and show it modally. keypad_Enter and
 * OnKeypad_Trim then dispatch on that Tag, while knob or device changes are copied into its text
 * until OnStopUpdateTextInput detaches them. The constructor (outside design mode) and Resubscribe
 * attach list and frame-rate subscriptions, and CleanUpResources detaches them before resetting
 * state.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Devices;
using Devices.CplList;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using SharedEnums;
using CplClient;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Base page class holding the shared keypad, the view model and every command and knob handler
    /// that derived timeline pages use.
    /// </summary>
    public class EMemTimelineBase : PageBase
    {
        #region Commands

        /// <summary>
        /// Routed commands are static, so a single instance of each is shared by every page of this
        /// type; the name string and the owner type identify each command.
        /// </summary>
        public static RoutedCommand ToggleLevelsEnable = new RoutedCommand("ToggleLevelsEnable", typeof(EMemTimelineBase));
        public static RoutedCommand ToggleLevelsDelegate = new RoutedCommand("ToggleLevelsDelegate", typeof(EMemTimelineBase));
        public static RoutedCommand GoToKfType = new RoutedCommand("GoToKfType", typeof(EMemTimelineBase));
        public static RoutedCommand ClipBoardProcess = new RoutedCommand("ClipBoardProcess", typeof(EMemTimelineBase));
        public static RoutedCommand Delete = new RoutedCommand("Delete", typeof(EMemTimelineBase));
        public static RoutedCommand ConstDurEnable = new RoutedCommand("ConstDurEnable", typeof(EMemTimelineBase));
        public static RoutedCommand KfModify = new RoutedCommand("KfModify", typeof(EMemTimelineBase));
        public static RoutedCommand KfInsert = new RoutedCommand("KfInsert", typeof(EMemTimelineBase));
        public static RoutedCommand PauseAtKfEnable = new RoutedCommand("PauseAtKfEnable", typeof(EMemTimelineBase));
        public static RoutedCommand EditCursorEnable = new RoutedCommand("EditCursorEnable", typeof(EMemTimelineBase));
        public static RoutedCommand ClearWkBfr = new RoutedCommand("ClearWkBfr", typeof(EMemTimelineBase));
        public static RoutedCommand RestoreWkBfr = new RoutedCommand("RestoreWkBfr", typeof(EMemTimelineBase));
        public static RoutedCommand SetKfDuration = new RoutedCommand("SetKfDuration", typeof(EMemTimelineBase));
        public static RoutedCommand SetEffectDuration = new RoutedCommand("SetEffectDuration", typeof(EMemTimelineBase));
        public static RoutedCommand SelectPrevious = new RoutedCommand("SelectPrevious", typeof(EMemTimelineBase));
        public static RoutedCommand SelectNext = new RoutedCommand("SelectNext", typeof(EMemTimelineBase));
        public static RoutedCommand SetTLStart = new RoutedCommand("SetTLStart", typeof(EMemTimelineBase));        
        public static RoutedCommand UpdateLevelsClick = new RoutedCommand("UpdateLevelsClick", typeof(EMemTimelineBase));

        #endregion

        #region Privates

        /// <summary>
        /// Backing field for both PageModel and ViewModel; it starts as the shared singleton, so
        /// all instances of this page work on the same FrameRate, MasterKnobControl and level
        /// state.
        /// </summary>
        private EmemTimelineViewModel _viewModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public EMemTimelineBase()
        {
            // Any failure while wiring up is logged and rethrown, so construction fails as a
            // whole.
            try
            {
                _viewModel = EmemTimelineViewModel.Instance;
                InitializeInput();

                // In design mode only the view model and input setup run; the device subscriptions
                // and keypad wiring below are skipped.
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    SubscribeToList();
                    // Also loads the current frame rate at once, so SecFrame values built by the
                    // keypad handlers have a rate before the first change event.
                    SubscribeToVideoFrameRateChanged();

                    // The keypad comes from its field initializer, which runs before this body, so
                    // its events can be wired here. Enter and Cancel dismiss it, Trim applies a
                    // value while it stays open, and StopUpdateTextInput ends the copying of the
                    // source value into its text.
                    _keypad.Enter += keypad_Enter;
                    _keypad.Cancel += keypad_Cancel;
                    _keypad.Trim += OnKeypad_Trim;
                    _keypad.StopUpdateTextInput += OnStopUpdateTextInput;

                    // Making the main window the owner keeps the modal keypad above that window.
                    _keypad.Owner = Application.Current.MainWindow;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Subscribes the master projected keyframe list, then the three lists of each level, then
        /// all timeline manager entries. UnsubcribeToList undoes exactly these, so both methods
        /// must see the same Levels collection for the subscriptions to stay balanced.
        /// </summary>
        private void SubscribeToList()
        {
            SystemResources.Frame.MasterEMEMLevel.MasterProjectedKfList.Subscribe();

            foreach (EMemLevel level in SystemResources.Frame.Levels)
            {
                level.SubLevelList.Subscribe();
                level.ProjectedKfList.Subscribe();
                level.DefinableSubLevelList.Subscribe();
            }

            SystemResources.Frame.KFTimelineMgr.SubscribeAll();
        }

        private void UnsubcribeToList()
        {
            SystemResources.Frame.MasterEMEMLevel.MasterProjectedKfList.Unsubscribe();

            foreach (EMemLevel level in SystemResources.Frame.Levels)
            {
                level.SubLevelList.Unsubscribe();
                level.ProjectedKfList.Unsubscribe();
                level.DefinableSubLevelList.Unsubscribe();
            }

            SystemResources.Frame.KFTimelineMgr.UnsubscribeAll();
        }

        /// <summary>
        /// Subscribes the event.
        /// </summary>
        private void SubscribeToVideoFrameRateChanged()
        {
            // The as cast gives null if FrameVideoMode is not a DeviceProperty, and the next line
            // then throws; the constructor and Resubscribe log and rethrow that.
            DeviceProperty prop = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            prop.PropertyChanged += VideoFrameRatePropertyChanged;
            // The handler is also called once directly with null arguments, which it does not
            // read, to load the current rate.
            VideoFrameRatePropertyChanged(null, null);
        }

        /// <summary>
        /// Unsubscribes the event.
        /// </summary>
        private void UnSubscribeToVideoFrameRateChanged()
        {
            // Removing a handler that is not attached leaves the event unchanged.
            DeviceProperty prop = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            prop.PropertyChanged -= VideoFrameRatePropertyChanged;
        }

        /// <summary>
        /// Videos the system mode property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The PropertyChangedEventArgs.</param>
        private void VideoFrameRatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Exceptions here are only logged and not rethrown, so a failed read keeps the
            // previous FrameRate and does not propagate into the code that raised the property
            // change.
            try
            {
                _viewModel.FrameRate = PageHelper.GetVideoFrameRate();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executes the go to KF.
        /// </summary>
        /// <param name="currKeyFrame">The curr key frame.</param>
        private void ExecuteGoToKF(short currKeyFrame)
        {
            // Builds the three-byte cursor packet: the KFX type code, then the keyframe number as
            // a short with its bytes reversed. For keyframe 3 on a little-endian machine, GetBytes
            // gives 03 00, the swap gives 00 03, and the packet is {KFX, 00, 03}.
            byte type = Convert.ToByte(eKfGoToKfType.KFX);

            byte[] param = BitConverter.GetBytes(currKeyFrame);
            SwapByteOrder(ref param, 0, 1);
            byte[] totalParameter = { type, param[0], param[1] };

            SystemResources.Frame.MasterEMEMLevel.SetCursorTime(totalParameter);
        }

        /// <summary>
        /// Executes the jog effect.
        /// </summary>
        /// <param name="currCursorTime">The curr cursor time.</param>
        private void ExecuteJogEffect(float currCursorTime)
        {
            // Five-byte packet: the JogTime code, then the four bytes of the float in reversed
            // order. For 1.0f on a little-endian machine, GetBytes gives 00 00 80 3F and the
            // packet becomes {JogTime, 3F, 80, 00, 00}.
            byte type = Convert.ToByte(eKfGoToKfType.JogTime);

            byte[] param = BitConverter.GetBytes(currCursorTime);
            SwapByteOrder(ref param, 0, 3);
            byte[] totalParameter = { type, param[0], param[1], param[2], param[3] };

            SystemResources.Frame.MasterEMEMLevel.SetCursorTime(totalParameter);
        }

        //Celeb-475- When the jog effect knob corresponds to the ELC, 
        //it must perform a Jog operation, for this reason it is sent the parameter HardwareJogTiming.
        /// <summary>
        /// Executes the jog effect hardware.
        /// </summary>
        /// <param name="currCursorTime">The curr cursor time.</param>
        private void ExecuteJogEffectHW(float currCursorTime)
        {
            try
            {
                // Same packet layout as ExecuteJogEffect; only the leading type code differs.
                // Unlike that method, this one logs and rethrows.
                byte type = Convert.ToByte(eKfGoToKfType.HardwareJogTiming);

                byte[] param = BitConverter.GetBytes(currCursorTime);
                SwapByteOrder(ref param, 0, 3);
                byte[] totalParameter = { type, param[0], param[1], param[2], param[3] };

                SystemResources.Frame.MasterEMEMLevel.SetCursorTime(totalParameter);

            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        private void ExecuteEffectDuration(string currEffectDur)
        {
            // Sends the Default type code with four zero bytes where the float overload puts the
            // duration. keypad_Enter reaches this overload when MMSMasterHelper.IsDot is true for
            // the entered value.
            byte type = Convert.ToByte(eKfEffectDuration.Default);

            byte[] param = new byte[4];
            byte[] totalParameter = { type, param[0], param[1], param[2], param[3] };

            SystemResources.Frame.MasterEMEMLevel.EffectDuration(totalParameter);  
        }

        /// <summary>
        /// Executes the effect duration.
        /// </summary>
        /// <param name="currEffectDur">The curr effect dur.</param>
        private void ExecuteEffectDuration(float currEffectDur)
        {
            // Same five-byte layout as the jog packet, with UserDefined as the type code and the
            // entered duration as the reversed float.
            byte type = Convert.ToByte(eKfEffectDuration.UserDefined);

            byte[] param = BitConverter.GetBytes(currEffectDur);
            SwapByteOrder(ref param, 0, 3);
            byte[] totalParameter = { type, param[0], param[1], param[2], param[3] };

            SystemResources.Frame.MasterEMEMLevel.EffectDuration(totalParameter);
        }

        private void ExecuteKFDuration(string keyFrameDur)
        {
            // Resets the keyframe duration property through SetDefaultProperty with the Float type
            // rather than writing a value; the IsDot branch of keypad_Enter calls it.
            SystemResources.Frame.MasterEMEMLevel.KeyframeDuration.SetDefaultProperty(typeof(Float));
        }

        /// <summary>
        /// Executes the KF duration.
        /// </summary>
        /// <param name="keyFrameDur">The key frame dur.</param>
        private void ExecuteKFDuration(float keyFrameDur)
        {
            // Unlike the effect duration, the keyframe duration is written straight to its device
            // property and is not packed into bytes.
            SystemResources.Frame.MasterEMEMLevel.KeyframeDuration.Property = keyFrameDur;
        }

        /// <summary>
        /// Executes the set TL start.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        private void ExecuteSetTLStart(float startTime)
        {
            // Uses ThisKf from eKfChangeType as the type code with the same reversed four-byte
            // float layout, and sends the packet through StartTimeEvent.
            byte type = Convert.ToByte(eKfChangeType.ThisKf);

            byte[] param = BitConverter.GetBytes(startTime);
            SwapByteOrder(ref param, 0, 3);
            byte[] totalParameter = { type, param[0], param[1], param[2], param[3] };

            SystemResources.Frame.MasterEMEMLevel.StartTimeEvent(totalParameter);
        }

        //SWR-New_UI- This method will execute the Learn Mod Order with the correct parameter.
        private void SWRLearnMod()
        {
            // When IsLearnEffDis is set, the learn call carries the run model's LearnDelay;
            // otherwise the overload without a delay is used.
            if (EMEMRecallRunModel.Instance.IsLearnEffDis == true)
            {
                float LearnDelay = EMEMRecallRunModel.Instance.LearnDelay;
                SystemResources.Frame.MasterEMEMLevel.LearnMod(LearnDelay);

            }
            else
            {
                SystemResources.Frame.MasterEMEMLevel.LearnMod();
            }
        }


        /// <summary>
        /// Execute SwapByteOrder for Cursor Syncing with Panel
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        private void SwapByteOrder(ref byte[] data, int startPosition, int endPosition)
        {
            // Reverses data[startPosition..endPosition] in place by swapping the outer pair and
            // moving inward. For 0..3 it swaps 0 and 3, then 1 and 2, and then Start=2 and End=1
            // end the loop; for 0..1 it makes one swap. Indices outside the array throw
            // IndexOutOfRangeException, which is logged and rethrown.
            try
            {
                int Start = startPosition;
                int End = endPosition;

                do
                {
                    byte temp = data[Start];
                    data[Start] = data[End];
                    data[End] = temp;
                    ++Start;
                    --End;
                }
                while (Start < End);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executes the knob value enter.
        /// </summary>
        /// <param name="sender">MMS_Knob_Control</param>
        /// <param name="e">MouseButtonEventArgs</param>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            { 
                // The as cast gives null for a sender that is not an MMS_Knob_Control, and the
                // lines below then throw.
                MMS_Knob_Control tempKnob = sender as MMS_Knob_Control;

                // MasterKnobControl is set before the null check, so it names this knob even if no
                // keypad opens; keypad_Enter and keypad_Cancel later set it back to null.
                PageModel.MasterKnobControl = tempKnob;
               _currentKeypadKnob = tempKnob;
                 // If the knob has no KnobValue, nothing else happens and the keypad is not shown.
                 if (tempKnob.KnobValue != null)
                   {
                    // The knob's Name decides how the keypad's starting value is built. The same
                    // Name, stored as the keypad Tag below, later selects the branch in
                    // keypad_Enter and OnKeypad_Trim.
                    switch (tempKnob.Name)
                            {
                                case "GoToKeyframe_Knob":
                                        _keypad.Input = tempKnob.KnobValue;
                                        break;
                                case "JogEffect_Knob":
                                        // The jog knob's property holds a Float. It is turned into
                                        // a single through its string form and wrapped in a
                                        // SecFrame with the current FrameRate and IsInput set.
                                        Float jogValue = (Float)tempKnob.KnobProperty.Property;
                                        SecFrame secValue = new SecFrame(Convert.ToSingle(jogValue.ToString()), _viewModel.FrameRate);
                                        secValue.IsInput = true;
                                        _keypad.Input = secValue;
                                        break;
                                case "StartTime_Knob":
                                        // Same SecFrame wrapping as the jog case, but the property
                                        // object is converted directly.
                                        SecFrame secStartValue = new SecFrame(Convert.ToSingle(tempKnob.KnobProperty.Property), _viewModel.FrameRate);
                                        secStartValue.IsInput = true;
                                        _keypad.Input = secStartValue;
                                        break;
                                case "SelectTL_Knob":
                                        // The timeline selector starts from its numeric value. Its
                                        // Tag, which must be the ScrollViewer to scroll, is kept
                                        // in the keypad's DataContext for keypad_Enter and
                                        // OnKeypad_Trim.
                                        _keypad.Input = Convert.ToSingle(tempKnob.KnobValue);
                                        _keypad.DataContext = tempKnob.Tag;
                                        break;
                                default:
                                        break;
                            } 

                        // Type is copied only when the knob has one, so otherwise the shared
                        // keypad keeps the Type left by an earlier knob.
                        if (tempKnob.Type != null)
                            _keypad.Type = tempKnob.Type;
                        _keypad.Tag = tempKnob.Name;
                        _keypad.HeaderMsg = tempKnob.Title;

                        // The keypad takes over the knob's range and its IsValueRestart setting.
                        _keypad.KnobMax = tempKnob.KnobValueMax;
                        _keypad.KnobMin = tempKnob.KnobValueMin;
                        _keypad.IsValueRestart = tempKnob.IsValueRestart;

                        // While the keypad is open its text follows the knob.
                        // OnStopUpdateTextInput or the closing keypad detaches this handler again.
                        _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                        _keypad.ShowDialog();                                               
                        // ShowDialog blocks until the keypad closes, so this removal runs only
                        // afterwards. A new delegate instance can remove the handler because
                        // delegates compare equal by target and method.
                        _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }


        /// <summary>
        ///  To Handle when the enter button is pressed in number_keypad.
        /// </summary>
        /// <param name="sender">The Number Input Keypad</param>
        /// <param name="Value">The value entered by the user.</param>
        protected void keypad_Enter(object sender, object Value)
        {
            try
            {
                // The sender replaces the _keypad field, so the rest of this method works on
                // whichever keypad raised the event.
                _keypad = (SWR_Num_Input)sender;
                
                    // Tag holds the Name of the knob or button that opened the keypad. A null Tag
                    // throws here and goes to the catch, which still hides the keypad.
                    string Tag = _keypad.Tag.ToString();

                    // When IsDot is false, the value is applied according to its source. The
                    // SecFrame cases depend on SecFrame converting implicitly to the float
                    // parameter of each Execute method, and any unknown Tag does nothing.
                    if (!MMSMasterHelper.IsDot(Value))
                    {
                        switch (Tag)
                        {
                            case "GoToKeyframe_Knob":
                                // Convert.ToInt16 throws OverflowException for numbers outside
                                // -32768..32767 and FormatException for text that is not a number.
                                ExecuteGoToKF(Convert.ToInt16(Value));
                                break;
                            case "JogEffect_Knob":
                                SecFrame secJogVal = (SecFrame)Value;
                                ExecuteJogEffect(secJogVal);
                                break;
                            case "KFDur_Button":
                                SecFrame secKfVal = (SecFrame)Value;
                                ExecuteKFDuration(secKfVal);
                                break;
                            case "EffectDur_Button":
                                SecFrame secEffectVal = (SecFrame)Value;
                                ExecuteEffectDuration(secEffectVal);
                                break;
                            case "SetTlStart_Button":
                            case "StartTime_Knob":
                                SecFrame secTlVal = (SecFrame)Value;
                                ExecuteSetTLStart(secTlVal);
                                break;
                            case "SelectTL_Knob":
                                ScrollViewer scrollviewerTL = _keypad.DataContext as ScrollViewer;
                                // Scrolls the ScrollViewer that OnExecuteKnobValueEnter stored in
                                // DataContext to the entered offset.
                                scrollviewerTL.ScrollToVerticalOffset(Convert.ToDouble(Value));
                                break;                            
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // When IsDot is true, only the two duration buttons react, through their
                        // string overloads, which reset to a default instead of sending a value.
                        switch (Tag)
                        {

                            case "KFDur_Button":
                                ExecuteKFDuration(Value.ToString());
                                break;
                            case "EffectDur_Button":
                                ExecuteEffectDuration(Value.ToString());
                                break;
                            default:
                                break;
                        }
                    }
                    // Collapses the keypad and clears MasterKnobControl. The catch repeats both
                    // steps so that a failed apply still dismisses the keypad before the exception
                    // is rethrown.
                    _keypad.Visibility = Visibility.Collapsed;
                    PageModel.MasterKnobControl = null;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
                throw;
            }
        }

        /// <summary>
        /// To Handle when the cancel button is pressed in number_keypad.
        /// </summary>
        /// <param name="sender"></param>
        private void keypad_Cancel(object sender)
        {
            try
            {                
                // Cancel sends nothing to the device; it only hides the keypad and clears
                // MasterKnobControl.
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
                throw;
            }
        }


    
        /// <summary>
        /// Called when [knob value set].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Value">The value.</param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control tempKnob = (MMS_Knob_Control)sender;

                // MasterKnobControl follows whichever knob last reported a value. The direct cast
                // above throws InvalidCastException for a sender that is not a knob.
                if (PageModel.MasterKnobControl != tempKnob)
                    PageModel.MasterKnobControl = tempKnob;

                switch (tempKnob.Name)
                {
                    case "GoToKeyframe_Knob":
                        if (tempKnob.IsKnobHardware)
                        {
                            // A hardware knob reports a step, which is added to the current
                            // keyframe: a KnobValue of 5 and a Value of -1 send keyframe 4. An
                            // on-screen knob reports the target directly. The sum is an int, so a
                            // result outside the short range makes Convert.ToInt16 throw.
                            Value = Convert.ToInt16(tempKnob.KnobValue)+ Convert.ToInt16(Value);
                        }
                        ExecuteGoToKF(Convert.ToInt16(Value));
                        
                        break;                  
                    case "SelectTL_Knob":
                            // The knob's Tag must be the ScrollViewer; otherwise the as cast gives
                            // null and the scroll call throws.
                            ScrollViewer scrollviewerTL = tempKnob.Tag as ScrollViewer;
                            scrollviewerTL.ScrollToVerticalOffset(Convert.ToDouble(Value));
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Called when [jog effect knob value set].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Value">The value.</param>
        protected void OnJogEffectKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control tempKnob = (MMS_Knob_Control)sender;

                if (PageModel.MasterKnobControl != tempKnob)
                    PageModel.MasterKnobControl = tempKnob;

                // Value must be a Float. The hardware flag then picks the type code:
                // HardwareJogTiming for a hardware knob and JogTime otherwise, with the same
                // packet layout in both cases.
                Float tempJogVal = (Float)Value;

                if (tempKnob.IsKnobHardware)
                {
                    float tempValue = (float)tempJogVal;
                    ExecuteJogEffectHW(tempValue);
                }
                else
                {
                    float tempValue = (float)tempJogVal;
                    ExecuteJogEffect(tempValue);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Called when [start TL knob value set].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Value">The value.</param>
        protected void OnStartTLKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control tempKnob = (MMS_Knob_Control)sender;

                if (PageModel.MasterKnobControl != tempKnob)
                    PageModel.MasterKnobControl = tempKnob;

                // This knob reports a SecFrame, which is converted to float before packing.
                SecFrame secVal = (SecFrame)Value;
                float tempValue = (float)secVal;
                ExecuteSetTLStart(tempValue);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Called when [keypad trim].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Value">The value.</param>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                // Applies the keypad value as keypad_Enter does, but leaves the keypad open and
                // MasterKnobControl set, and does nothing for IsDot values.
                _keypad = (SWR_Num_Input)sender;
                string Tag = _keypad.Tag.ToString();


                // The three button tags take their value from a device property, and the knob tags
                // from a knob. When the keypad reports IsUpdateStopAwhile, the matching handler is
                // attached again, so the copying into the keypad text that OnStopUpdateTextInput
                // stopped starts again.
                if (Tag == "KFDur_Button" || Tag == "EffectDur_Button" || Tag == "SetTlStart_Button")
                {
                    if (_keypad.IsUpdateStopAwhile)
                    {
                        _currentKeypadProp.PropertyChanged += prop_PropertyChanged;
                    }
                }
                else
                {
                    if (_keypad.IsUpdateStopAwhile)
                    {                 
                        _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    }
                }

                if (!MMSMasterHelper.IsDot(Value))
                {
                    switch (Tag)
                    {
                        case "GoToKeyframe_Knob":
                            ExecuteGoToKF(Convert.ToInt16(Value));
                            break;
                        case "JogEffect_Knob":
                            SecFrame secJogVal = (SecFrame)Value;
                            ExecuteJogEffect(secJogVal);
                            break;
                        case "KFDur_Button":
                            SecFrame secKfVal = (SecFrame)Value;
                            ExecuteKFDuration(secKfVal);
                            break;
                        case "EffectDur_Button":
                            SecFrame secEffectVal = (SecFrame)Value;
                            ExecuteEffectDuration(secEffectVal);
                            break;
                        case "SetTlStart_Button":
                        case "StartTime_Knob":
                            SecFrame secTlVal = (SecFrame)Value;
                            ExecuteSetTLStart(secTlVal);
                            break;
                         case "SelectTL_Knob":
                            // Uses the ScrollViewer that OnExecuteKnobValueEnter stored in the
                            // keypad's DataContext.
                            ScrollViewer scrollviewerTL = _keypad.DataContext as ScrollViewer;
                            scrollviewerTL.ScrollToVerticalOffset(Convert.ToDouble(Value));
                            break;                         
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Called when [stop update text input].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Value">The value.</param>
        private void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Both sources are checked because either a knob or a property may have filled the
                // keypad. The fields keep their last values, and removing a handler that is not
                // attached does nothing.
                if (_currentKeypadKnob != null)
                {                    
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }                

                if (_currentKeypadProp != null)
                {
                    _currentKeypadProp.PropertyChanged -= prop_PropertyChanged;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Called when [keypad text input updated].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="value">The value.</param>
        private void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // Writes the knob's new value into the shared keypad as text; a null value throws
                // on ToString and is logged and rethrown.
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #region PROPERTY CHANGED

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void prop_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reads the changed device property, turns it into a float through its string form and
            // wraps it with the current FrameRate, so the text uses the same SecFrame form as the
            // keypad's initial Input. If the sender is not an IProperty or its Property is null,
            // this throws, and nothing in this method catches it.
            IProperty prop = sender as IProperty;
            float sVal = Convert.ToSingle(prop.Property.ToString());
            SecFrame secVal = new SecFrame(sVal, _viewModel.FrameRate);

            //Checking if the keypadtextbox is having the thread access, else accessing the UI in this manner.
            if (_keypad.Dispatcher != null && !_keypad.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new KeypadUpdateTextInputCallBack(_keypad.UpdateTextInput), secVal.ToString());
            }
            else
            {
                _keypad.UpdateTextInput(secVal.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Called when [execute toggle levels delegate].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteToggleLevelsDelegate(object sender, ExecutedRoutedEventArgs args)
        {
            // The DataContext of the clicked element decides the action; anything that is not an
            // IChangeableEmemLevel is ignored.
            IChangeableEmemLevel ememLevel = ((FrameworkElement)args.OriginalSource).DataContext as IChangeableEmemLevel;
            if (ememLevel != null)
            {
                EmemSubLevelModel level = ((FrameworkElement)args.OriginalSource).DataContext as EmemSubLevelModel;
                if (level != null)
                {
                    // The five utility-bus sub-level types are not toggled on their own. Instead,
                    // the current level's SubLevelList receives the inverse of this item's
                    // IsDelegateEnabled, and nothing happens when there is no CurrentLevel. Other
                    // sub-levels, and levels that are not sub-levels, toggle themselves.
                    switch (level.EmemSubLevelType)
                    {
                        case eEMemSublevelType.CONNECT_EVENTS:
                        case eEMemSublevelType.ERASE_LEVEL:
                        case eEMemSublevelType.EVN_TRIM:
                        case eEMemSublevelType.EFDR_DSTR:
                        case eEMemSublevelType.DIP_AND_WRAP:
                            if (ViewModel.CurrentLevel != null)
                            {
                                ViewModel.CurrentLevel.EMemLevel.SubLevelList.setDelegateUtilityBus(!level.IsDelegateEnabled);
                            }
                            break;
                        default:
                            ememLevel.ToggleDelegatedState();
                            break;
                    }
                }
                else
                {
                    ememLevel.ToggleDelegatedState();
                }
            }
            
        }

        /// <summary>
        /// Executes the toggle levels enable.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteToggleLevelsEnable(object sender, ExecutedRoutedEventArgs args)
        {
            IChangeableEmemLevel ememLevel = ((FrameworkElement)args.OriginalSource).DataContext as IChangeableEmemLevel;
            if (ememLevel != null)
            {
                EmemSubLevelModel level = ((FrameworkElement)args.OriginalSource).DataContext as EmemSubLevelModel;
                if (level != null)
                {
                    // Same split as ExecuteToggleLevelsDelegate, using IsEnabledInEmem and
                    // setEnableUtilityBus.
                    switch (level.EmemSubLevelType)
                    {
                        case eEMemSublevelType.CONNECT_EVENTS:
                        case eEMemSublevelType.ERASE_LEVEL:
                        case eEMemSublevelType.EVN_TRIM:
                        case eEMemSublevelType.EFDR_DSTR:
                        case eEMemSublevelType.DIP_AND_WRAP:
                            if (ViewModel.CurrentLevel != null)
                            {
                                ViewModel.CurrentLevel.EMemLevel.SubLevelList.setEnableUtilityBus(!level.IsEnabledInEmem);
                            }
                            break;
                        default:
                            ememLevel.ToggleEnabledState();
                            break;
                    }
                }
                else
                {
                    ememLevel.ToggleEnabledState();
                }
            }
        }

        /// <summary>
        /// Executes the go to kf type.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteGoToKfType(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The command parameter is parsed into eKfGoToKfType by name or by number. Unknown
                // text makes Enum.Parse throw, and a null parameter throws on ToString. The packet
                // is just the one type byte, with no keyframe or time bytes.
                eKfGoToKfType type = (eKfGoToKfType)Enum.Parse(typeof(eKfGoToKfType), args.Parameter.ToString());

                byte[] param = { Convert.ToByte(type) };
                SystemResources.Frame.MasterEMEMLevel.SetCursorTime(param);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executes clip board process command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteClipBoardProcess(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The clipboard operation is sent as a four-byte Int32 from BitConverter in
                // machine order; unlike the cursor packets, it does not go through SwapByteOrder.
                eKfClipboard clipboard = (eKfClipboard)Enum.Parse(typeof(eKfClipboard), args.Parameter.ToString());

                byte[] param = BitConverter.GetBytes(Convert.ToInt32(clipboard));
                SystemResources.Frame.MasterEMEMLevel.Clipboard(param);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Execute Delete command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteDelete(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                SystemResources.Frame.MasterEMEMLevel.Delete();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Execute Constant Duration Enable
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteConstDurEnable(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                IProperty property = SystemResources.Frame.MasterEMEMLevel.ConstantDuration;
                // Flips the constant-duration flag by writing the inverse of the current value.
                // Convert.ToBoolean maps a null property to false, so null becomes true.
                bool activeState = Convert.ToBoolean(property.Property);

                property.Property = !activeState;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Execute KF Modify command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteKfModify(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // NarrowMask is sent first in a six-byte buffer whose bytes 1 to 5 stay zero. When
                // the command carries a parameter, the parsed modify type is sent second in the
                // same buffer; without one, only the NarrowMask request goes out.
                eKfModifyType modifyType = eKfModifyType.NarrowMask;
                byte[] param = new byte[6];
                param[0] = Convert.ToByte(modifyType);

               SystemResources.Frame.MasterEMEMLevel.ModModAll(param);              


                if (args.Parameter != null)
                {
                    modifyType = (eKfModifyType)Enum.Parse(typeof(eKfModifyType), args.Parameter.ToString());
                    param[0] = Convert.ToByte(modifyType);
                    SystemResources.Frame.MasterEMEMLevel.ModModAll(param);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Execute KF Insert command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteKfInsert(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                eKfInsertKf insertKf = (eKfInsertKf)Enum.Parse(typeof(eKfInsertKf), args.Parameter.ToString());

                // Like the clipboard command, the insert type is sent as a machine-order Int32
                // without a byte swap.
                byte[] param = BitConverter.GetBytes(Convert.ToInt32(insertKf));
                SystemResources.Frame.MasterEMEMLevel.InsertKf(param);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the value of Pause At KF
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecutePauseAtKfEnable(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                IProperty kfPause = SystemResources.Frame.MasterEMEMLevel.KfPauseState;
                // If the pause state is null, nothing is written.
                if (kfPause.Property != null)
                {
                    eKfPauseState state = (eKfPauseState)Enum.Parse(typeof(eKfPauseState), Convert.ToString(kfPause.Property));
                    // NoPause becomes ForcePauseAtKf, and both ForceToNoPause and ForcePauseAtKf
                    // become NoPause. Any other state is written back unchanged, and the result is
                    // stored as an Int16.
                    switch (state)
                    {
                        case eKfPauseState.NoPause:
                            state = eKfPauseState.ForcePauseAtKf;
                            break;
                        case eKfPauseState.ForceToNoPause:
                        case eKfPauseState.ForcePauseAtKf:
                            state = eKfPauseState.NoPause;
                            break;
                    }
                    kfPause.Property = Convert.ToInt16(state);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }
        /// <summary>
        /// Toggles the value of Edit Cursor
        /// </summary>        
        /// /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteEditCursorEnable(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                IProperty activeCursor =SystemResources.Frame.MasterEMEMLevel.ActiveCursor;

                if (activeCursor.Property != null)
                {
                    eKfActiveCursor state = (eKfActiveCursor)Enum.Parse(typeof(eKfActiveCursor), Convert.ToString(activeCursor.Property));

                    // Live and Edit swap with each other. Any other cursor state is written back
                    // unchanged as an Int16, and a null state writes nothing.
                    switch (state)
                    {
                        case eKfActiveCursor.Live:
                            state = eKfActiveCursor.Edit;
                            break;
                        case eKfActiveCursor.Edit:
                            state = eKfActiveCursor.Live;
                            break;
                    }
                    activeCursor.Property = Convert.ToInt16(state);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }        

        /// <summary>
        /// Executes the clear WK bfr command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteClearWkBfr(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Sends ClearAll as the only byte of the request.
                eClearWorkBuffer buffer = eClearWorkBuffer.ClearAll;
                byte[] param = { Convert.ToByte(buffer) };
                SystemResources.Frame.MasterEMEMLevel.ClearWorkBuffer(param);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executes the restore WK bfr command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteRestoreWkBfr(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                SystemResources.Frame.MasterEMEMLevel.RestoreWorkBuffer();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executes set key frame duration command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteSetKeyFrameDuration(object sender, ExecutedRoutedEventArgs args)
        {
            // The clicked button supplies the keypad header (its Value) and Tag (its Name). The
            // Name must be one of the tags that keypad_Enter and OnKeypad_Trim switch on, here
            // KFDur_Button, for an entry to be applied. The direct casts throw if the source is
            // not an MMS_Button or the property is not a DeviceProperty.
            MMS_Button button = (MMS_Button)args.OriginalSource;
            SetPropertyFromKeypad((DeviceProperty)SystemResources.Frame.MasterEMEMLevel.KeyframeDuration, button.Value, button.Name);
        }

        /// <summary>
        /// Executes set effect duration command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteSetEffectDuration(object sender, ExecutedRoutedEventArgs args)
        {
            // Same flow for the current effect duration property, applied under the
            // EffectDur_Button tag.
            MMS_Button button = (MMS_Button)args.OriginalSource;
            SetPropertyFromKeypad((DeviceProperty)SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration, button.Value, button.Name);
        }

        /// <summary>
        /// Executes set timeline start command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteSetTimelineStart(object sender, ExecutedRoutedEventArgs args)
        {
            // Same flow for the StartTime of the master projected list; the SetTlStart_Button tag
            // sends the entry to ExecuteSetTLStart.
            MMS_Button button = (MMS_Button)args.OriginalSource;
            SetPropertyFromKeypad((DeviceProperty)SystemResources.Frame.MasterEMEMLevel.MasterProjectedKfList.StartTime, button.Value, button.Name);
        }

        /// <summary>
        /// Sets the property from keypad.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="headerMessage">The header message.</param>
        /// <param name="tag">The tag.</param>
        private void SetPropertyFromKeypad(DeviceProperty property, string headerMessage, object tag)
        {
            // If the property value is null, the keypad is not shown.
            if (property.Property != null)
            {
                float duration;
                // The value may be held as the Float wrapper or as a boxed float. The unboxing
                // cast in the else branch throws InvalidCastException for any other boxed type,
                // such as a double.
                if (property.Property is Float)
                {
                    duration = (Float)property.Property;
                }
                else
                {
                    duration = (float)property.Property;
                }
                SecFrame secDuration = new SecFrame(duration, _viewModel.FrameRate);
                secDuration.IsInput = true;
                _keypad.Input = secDuration;
                // IsKnobValue is set to false for property entries; the knob path leaves this flag
                // as it is.
                _keypad.IsKnobValue = false;
                _keypad.Tag = tag;
                _keypad.HeaderMsg = headerMessage;

                // While the modal keypad is shown, device changes reach its text through
                // prop_PropertyChanged. OnStopUpdateTextInput removes this handler, and
                // OnKeypad_Trim may attach it again.
                _currentKeypadProp = property;
                _currentKeypadProp.PropertyChanged += prop_PropertyChanged;
                _keypad.ShowDialog();
            }

        }

        /// <summary>
        /// Executes select previous command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteSelectPrevious(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Moves one keyframe back from the current one. As a short, -1 is FF FF, which the
                // swap leaves unchanged, so the packet is {KfRelative, FF, FF}.
                short step = -1;

                byte type = Convert.ToByte(eKfGoToKfType.KfRelative);

                byte[] param = BitConverter.GetBytes(step);
                SwapByteOrder(ref param, 0, 1);
                byte[] totalParameter = { type, param[0], param[1] };

                SystemResources.Frame.MasterEMEMLevel.SetCursorTime(totalParameter);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Executes select next command.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteSelectNext(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                
                // Moves one keyframe forward. On a little-endian machine, 1 gives 01 00 from
                // BitConverter and 00 01 after the swap, so the packet is {KfRelative, 00, 01}.
                short step = 1;

                byte type = Convert.ToByte(eKfGoToKfType.KfRelative);

                byte[] param = BitConverter.GetBytes(step);
                SwapByteOrder(ref param, 0, 1);
                byte[] totalParameter = { type, param[0], param[1] };

                SystemResources.Frame.MasterEMEMLevel.SetCursorTime(totalParameter);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected void ExecuteUpdateLevels(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The learn request is sent first; the enable panels are collapsed only if it does
                // not throw.
                SWRLearnMod();
                //Collapse the layout
                ViewModel.IsLevelEnablesShown = false;
                ViewModel.IsSubLevelEnablesShown = false;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Re-subscribe the page.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Base resubscription runs first, then this page's list and frame-rate
                // subscriptions. The frame-rate step also reloads FrameRate, which may have
                // changed while the page was unsubscribed.
                base.Resubscribe();
                SubscribeToList();
                SubscribeToVideoFrameRateChanged();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Cleanups the resources.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Detaches what the constructor or Resubscribe attached, then resets the cached
                // device states, and runs the base cleanup last. An exception in any step skips
                // the remaining steps and is logged and rethrown.
                UnsubcribeToList();
                UnSubscribeToVideoFrameRateChanged();
                ResetSubLevelState();
                ResetMasterEMemLevelState();
                ResetEMemLevelState();
                ResetAuxBusVVKStates();
                ResetGPIOutSysConfigState();
                ResetPBus2DeviceConfigState();
                ResetExternalDeviceState();
                ResetSystemSwitcherState();
                base.CleanUpResources();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            // The setter casts, so assigning a page model of any other type throws
            // InvalidCastException.
            protected set { _viewModel = (EmemTimelineViewModel)value; }
        }

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public EmemTimelineViewModel ViewModel
        {
            // Exposes the same field as PageModel, typed as EmemTimelineViewModel; the command
            // handlers use it for CurrentLevel and the panel flags.
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        #endregion

        #region Keypad

        /// <summary>
        /// One keypad instance serves every knob and button on the page. Its Tag, Input and
        /// DataContext are overwritten each time it opens, and keypad_Enter and OnKeypad_Trim also
        /// replace this field with the sender of their event.
        /// </summary>
        private SWR_Num_Input _keypad = new SWR_Num_Input();
        /// <summary>
        /// The last knob that opened the keypad. It is kept after the keypad closes and is used by
        /// OnKeypad_Trim and OnStopUpdateTextInput.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// The last device property shown in the keypad by SetPropertyFromKeypad; it is kept in the
        /// same way as _currentKeypadKnob.
        /// </summary>
        private DeviceProperty _currentKeypadProp;
        /// <summary>
        /// Delegate type matching _keypad.UpdateTextInput, so that method can be passed to
        /// Dispatcher.BeginInvoke in prop_PropertyChanged.
        /// </summary>
        private delegate void KeypadUpdateTextInputCallBack(string value);

        #endregion
    }
}
