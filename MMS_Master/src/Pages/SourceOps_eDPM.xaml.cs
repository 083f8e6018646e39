/*
 * Code-behind for the eDPM source operations page. It connects the page's knobs, buttons and list
 * to the shared EDPMSourceOpsModel instance, which holds the master source, the master UI source,
 * the auto-scroll flag and the logical source filter. A numeric keypad popup edits one knob at a
 * time through _currentKeypadKnob, and a keyboard popup sets the filter text that OnLogSrcFilter
 * applies when the collection view refreshes. Changes to each channel's back-source-selected
 * property move the master source between its near and far sides. Subscriptions are added in the
 * constructor, OnLoaded and Resubscribe, and removed in CleanUpResources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Devices;
using System.ComponentModel;
using Devices.CplParameters;
using SharedEnums;
using Parameter_Group;
using System.Collections.Generic;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;

namespace MMS_Master.Pages
{
    public partial class SourceOps_eDPM : PageBase
    {
        #region Commands

        /// <summary>
        /// Static routed commands owned by this page type, each identified by a name that matches
        /// an Execute handler below.
        /// </summary>
        public static RoutedCommand LogicalSourceAssign = new RoutedCommand("LogicalSourceAssign", typeof(SourceOps_eDPM));
        public static RoutedCommand SourceSelect = new RoutedCommand("SourceSelect", typeof(SourceOps_eDPM));
        public static RoutedCommand AutoScrollToggle = new RoutedCommand("AutoScrollToggle", typeof(SourceOps_eDPM));
        public static RoutedCommand ShowAllSelect = new RoutedCommand("ShowAllSelect", typeof(SourceOps_eDPM));

        #endregion

        #region Fields

        /// <summary>
        /// The delegate is kept in a field so that the instance passed to SubscribeToLogicalSources
        /// can later be handed to UnsubscribeFromLogicalSources.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        /// <summary>
        /// One keypad popup is built in the constructor and reused for every knob; its Tag carries
        /// the property being edited.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// The knob the keypad is editing. OnKeypad_Trim and OnStopUpdateTextInput use it to add or
        /// remove the keypad's KnobValueChanged subscription.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// A text popup used only for the logical source filter text.
        /// </summary>
        private SWR_Keyboard_Input _keyboard;
        /// <summary>
        /// TryFindResource returns null when no "viewSource" resource exists, and every later
        /// View.Refresh call would then throw.
        /// </summary>
        CollectionViewSource _logSrcCollectionView;

        #endregion

        #region Constructor

        public SourceOps_eDPM()
        {
            try
            {
                // InitializeComponent must run first, because the logical source refresh triggered
                // on the next lines reads the named parameter group controls it creates.
                InitializeComponent();
                InitializeInput();

                // Master page model initialization
                PageModel = EDPMSourceOpsModel.Instance;
                // This subscribes and also refreshes the sixteen parameter group bindings at once,
                // without waiting for the list-ready event.
                SubscribeToLogicalSrcList();

                // The model is a shared instance, so slots 1 to 4 are cleared to leave only the
                // source select knob from this page in place.
                PageModel.KnobControls[0] = SourceSelect_Knob;
                PageModel.KnobControls[1] = null;
                PageModel.KnobControls[2] = null;
                PageModel.KnobControls[3] = null;
                PageModel.KnobControls[4] = null;
                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Owning the popups from the main window keeps them tied to it while ShowDialog
                // blocks this page.
                _keypad.Owner = App.Current.MainWindow;

                _keyboard = new SWR_Keyboard_Input();
                _keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
                _keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                _keyboard.Owner = App.Current.MainWindow;

                _logSrcCollectionView = (CollectionViewSource)TryFindResource("viewSource");
            }
            catch (Exception ex)
            {
                // Any construction failure is logged and the page continues, possibly with some
                // fields still null.
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region OnLoaded

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each load adds one handler per channel, and each CleanUpResources call removes one.
            SubscribeBackSourceSelected();
        }

        #endregion

        #region Control private methods

        #region Private 'Source Hold' methods

        protected void OnSourceHoldEnable(object sender, RoutedEventArgs e)
        {
            try
            {
                // The control's Tag must hold an IProperty. The current value is converted to bool
                // and its opposite is written, so false becomes true. A Tag of another type causes
                // an exception that is logged.
                FrameworkElement source = (FrameworkElement)sender;
                IProperty var = source.Tag as IProperty;
                bool prop = Convert.ToBoolean(var.Property);
                var.Property = !prop;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handler for knob events to call KEYPAD numeric entry popup for a knob.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A sender that is not a knob becomes null and fails on the next line; the
                // exception is logged and no popup opens.
                _currentKeypadKnob = sender as MMS_Knob_Control;
                DeviceProperty prop = _currentKeypadKnob.KnobProperty as DeviceProperty;

                // The knob becomes the master knob before the popup opens, and keypad_Enter or
                // keypad_Cancel clears it again.
                PageModel.MasterKnobControl = _currentKeypadKnob;
                // A knob with no value opens no keypad.
                if (_currentKeypadKnob.KnobValue != null)
                {
                    _keypad.Input = _currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = _currentKeypadKnob.Title.ToString();
                    // keypad_Enter and OnKeypad_Trim read the target property back from this Tag.
                    _keypad.Tag = prop;
                    _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                    _keypad.Type = "eDPM";
                    // Each opening adds one KnobValueChanged subscription, so the keypad text
                    // follows the knob while it is open. OnStopUpdateTextInput removes it when a
                    // key is typed, and the removal after ShowDialog on every close, Cancel too.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    // ShowDialog blocks until the keypad closes, so the removal below runs only
                    // after Enter or Cancel.
                    _keypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handler for minimode or nonminimode keypad text input and sends the value to the requested device.
        /// </summary>
        protected void keypad_Enter(object sender, object Value)
        {
            // The cast sits outside the try block, so a sender of the wrong type is not caught by
            // this handler.
            SWR_Num_Input num_Input = (SWR_Num_Input)sender;

            try
            {
                IProperty prop = num_Input.Tag as IProperty;

                // When MMSMasterHelper.IsDot reports the value, the property is reset with
                // SetDefaultProperty using the keypad's DataType instead of being written.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    prop.Property = Value;
                }
                else
                {
                    prop.SetDefaultProperty(num_Input.DataType);
                }

                // On success the keypad hides and the master knob is released. On failure only the
                // keypad hides, and MasterKnobControl keeps its knob.
                num_Input.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                num_Input.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Cancel only releases the master knob; this handler does not change the keypad's
        /// visibility.
        /// </summary>
        private void keypad_Cancel(object sender)
        {
            SWR_Num_Input num_Input = (SWR_Num_Input)sender;

            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Trim writes each value live while the keypad is still open. This differs from Enter:
        /// IsDot values are skipped here rather than reset to a default.
        /// </summary>
        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                // When the keypad has paused updates, this adds the knob subscription again so the
                // keypad text follows the knob once more.
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

                if (!MMSMasterHelper.IsDot(Value))
                {
                    IProperty prop = _keypad.Tag as IProperty;
                    prop.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mirrors knob turns into the keypad text. A null value makes ToString throw, and the
        /// exception is logged.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Removing by method group takes off one matching delegate, and does nothing if
                // none is attached.
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handler for knob events and sends the value to the requested device.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            // Without a filter, the knob's value is written directly. With a filter, the model
            // maps the knob position and its direction to a source number. The property is
            // written, as an Assign, only when GetSourceInt returns true.
            try
            {
                MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;
                IProperty prop = knobControl.KnobProperty;
                if (!EDPMSourceOpsModel.Instance.LogSrcFilterModel.IsFilter)
                {
                    prop.Property = Value;
                }
                else
                {
                    // This is only an initial value, because the out argument of GetSourceInt
                    // overwrites it.
                    short SrcNumber = short.MinValue;

                    // This path reads the knob's own KnobValue, not the Value argument passed to
                    // the handler.
                    int nKnobMaxValue = Convert.ToInt32(knobControl.KnobValue);
                    if (EDPMSourceOpsModel.Instance.LogSrcFilterModel.GetSourceInt(knobControl.IsValueIncrease, nKnobMaxValue, out SrcNumber))
                    {
                        prop.SetType = E_Cpl2SetType.E_Cpl2SetType_Assign;
                        prop.Property = SrcNumber;
                    }
                }

                // Turning a knob makes it the master knob; the assignment happens only when a
                // different knob is currently master.
                if (PageModel.MasterKnobControl != knobControl) PageModel.MasterKnobControl = knobControl;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Private 'Source Assign' methods

        protected void ExecuteLogicalSourceAssign(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                IProperty dProp = EDPMSourceOpsModel.Instance.MasterEDPMSource.ID;
                // The command parameter becomes the master source's ID. For example, "12" writes
                // 12. A value outside -32768 to 32767 or a non-numeric string throws, the
                // exception is logged, and nothing is written.
                dProp.Property = Convert.ToInt16(args.Parameter);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void ExecuteSourceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                ILogicalSource source = args.Parameter as ILogicalSource;
                // The master source is set before the scroll helper runs, because the helper
                // scrolls only when the source matches the master.
                EDPMSourceOpsModel.Instance.MasterEDPMSource = source;

                // Scroll to logical source (while autoscroll enabled)
                FocusLogicalSourceHelper(source);

                // Set the master UI Source
                ButtonBase control = args.OriginalSource as ButtonBase;
                // The button's Tag must be an integral or UISource value for Enum.ToObject. If an
                // earlier step throws, MasterUISource keeps its old value.
                UISource source2 = (UISource)System.Enum.ToObject(typeof(UISource), control.Tag);
                EDPMSourceOpsModel.Instance.MasterUISource = source2;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Private 'Source Lock' methods

        protected void ExecuteAutoScrollToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The auto-scroll flag is flipped through Convert.ToBoolean, so a false value
                // becomes true.
                EDPMSourceOpsModel.Instance.IsAutoScroll = !Convert.ToBoolean(EDPMSourceOpsModel.Instance.IsAutoScroll);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void ExecuteShowAllSelect(object sender, RoutedEventArgs e)
        {
            // There is no try block here, so a source that is not an MMS_Check_Box throws out of
            // the handler.
            MMS_Check_Box logSrcbutton = e.OriginalSource as MMS_Check_Box;
            // Only an explicit unchecked state resets the filter; checked and indeterminate states
            // leave it as it is.
            if (logSrcbutton.IsChecked == false)
            {
                EDPMSourceOpsModel.Instance.LogSrcFilterModel.FilterText = "None";
                _logSrcCollectionView.View.Refresh();
            }
        }
        #endregion

        #region Private 'LogicalSourceList Ready' methods

        /// <summary>
        ///  Force update the values when copmleting reading logical source list
        /// </summary>
        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            try
            {
                // The sixteen groups are channels 1 to 4, each with near fill, near cut, far fill
                // and far cut. UpdateTarget makes each group's Value1 read its bound source again.
                List<MMS_Parameter_Group> list = new List<MMS_Parameter_Group>();
                list.Add(Ch1PriNearFill_Params);
                list.Add(Ch2PriNearFill_Params);
                list.Add(Ch3PriNearFill_Params);
                list.Add(Ch4PriNearFill_Params);
                list.Add(Ch1PriNearCut_Params);
                list.Add(Ch2PriNearCut_Params);
                list.Add(Ch3PriNearCut_Params);
                list.Add(Ch4PriNearCut_Params);
                list.Add(Ch1PriFarFill_Params);
                list.Add(Ch2PriFarFill_Params);
                list.Add(Ch3PriFarFill_Params);
                list.Add(Ch4PriFarFill_Params);
                list.Add(Ch1PriFarCut_Params);
                list.Add(Ch2PriFarCut_Params);
                list.Add(Ch3PriFarCut_Params);
                list.Add(Ch4PriFarCut_Params);
                foreach (MMS_Parameter_Group param in list)
                {
                    // A group with no binding on Value1 gives null here. The exception is logged,
                    // and the remaining groups are skipped.
                    BindingExpression b = param.GetBindingExpression(MMS_Parameter_Group.Value1Property);
                    b.UpdateTarget();
                }
                list.Clear();
                list = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Focus LogicalSources Button

        /// <summary>
        /// Scroll to a logical source button
        /// </summary>
        private void FocusLogicalSourceHelper(ILogicalSource source)
        {
            try
            {
                // Scrolling happens only when auto-scroll is on and the given source's ID equals
                // the master source's ID.
                if (Convert.ToInt16(EDPMSourceOpsModel.Instance.MasterEDPMSource.ID.Property) == Convert.ToInt16(source.ID.Property) &&
                    EDPMSourceOpsModel.Instance.IsAutoScroll)
                {
                    // The loop does not stop at the first match; every button whose alias ID
                    // equals the source ID is brought into view in turn.
                    for (int i = 0; i < SourceItemsControl.Items.Count; i++)
                    {
                        // ContainerFromIndex returns null for an item whose container has not been
                        // generated.
                        ContentPresenter presenter = (ContentPresenter)SourceItemsControl.ItemContainerGenerator.ContainerFromIndex(i);
                        ToggleButton button = (ToggleButton)GetDataTemplateControlHelper(presenter, "_button");
                        SourceDispItem srcDispItem = (SourceDispItem)button.DataContext;
                        if (srcDispItem.SourceAliasID == Convert.ToInt16(source.ID.Property)) button.BringIntoView();
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Private 'BackSourceSelected' Methods

        private void SubscribeBackSourceSelected()
        {
            // Every channel of every eDPM in the frame is watched. There is no try block, so a
            // channel whose BackSourceSelected is not a DeviceProperty throws to the caller.
            foreach (Devices.eDPM sw in SystemResources.Frame.EDPM)
            {
                foreach (IKeyer channel in sw.Channel)
                {
                    DeviceProperty var = channel.Sources.BackSourceSelected as DeviceProperty;
                    var.PropertyChanged += new PropertyChangedEventHandler(OnBackSourceSelectedChanged);
                }
            }
        }

         /// <summary>
         /// A new delegate with the same target and method matches the one added by
         /// SubscribeBackSourceSelected, so one handler per channel is removed.
         /// </summary>
         private void UnsubscribeBackSourceSelected()
        {
            foreach (Devices.eDPM sw in SystemResources.Frame.EDPM)
            {
                foreach (IKeyer channel in sw.Channel)
                {
                    DeviceProperty var = channel.Sources.BackSourceSelected as DeviceProperty;
                    var.PropertyChanged -= new PropertyChangedEventHandler(OnBackSourceSelectedChanged);
                }
            }
        }
             
        #endregion

        #region Subscription for page model source reset

        private void SubscribeToLogicalSrcList()
        {
            logicallistReadyHandler = OnLogicalSourceListReady;
            SubscribeToLogicalSources(logicallistReadyHandler);

            //// force page model source reset
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            // Removing the only method from the stored delegate leaves the field null until the
            // next SubscribeToLogicalSrcList call.
            logicallistReadyHandler -= OnLogicalSourceListReady;
        }
        #endregion
        #endregion

        #region Private Helper methods

        /// <summary>
        /// Picks one of the channel's four sources. The fill or cut choice always follows
        /// MasterUISource. The near or far choice follows it when no back source is selected and is
        /// reversed when one is. For example, Key2NearCut with a back source selected gives
        /// Far.Cut.
        /// </summary>
        private void SetMasterSource(bool isBackSourceSelected, int eDPMIndex, int channelIndex)
        {
            if (isBackSourceSelected == false)
            {
                if (IsNear()) //Near
                {
                    if (IsFill()) //Fill
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Near.Fill;
                    }
                    else  //Cut
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Near.Cut;
                    }
                }
                else //Far
                {
                    if (IsFill()) //Fill
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Far.Fill;
                    }
                    else //Cut
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Far.Cut;
                    }
                }
            }
            else
            {
                if (IsNear()) //Near
                {
                    if (IsFill()) //Fill
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Far.Fill;
                    }
                    else  //Cut
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Far.Cut;
                    }
                }
                else //Far
                {
                    if (IsFill()) //Fill
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Near.Fill;
                    }
                    else //Cut
                    {
                        EDPMSourceOpsModel.Instance.MasterEDPMSource = ((KeyerBase)SystemResources.Frame.EDPM[eDPMIndex].Channel[channelIndex]).Sources.Near.Cut;
                    }
                }
            }

        }

        /// <summary>
        /// Far UI sources return false. Near UI sources and any other value return true.
        /// </summary>
        private bool IsNear()
        {
            switch (EDPMSourceOpsModel.Instance.MasterUISource)
            {
                case UISource.Key1FarFill:
                case UISource.Key1FarCut:
                case UISource.Key2FarFill:
                case UISource.Key2FarCut:
                case UISource.Key3FarFill:
                case UISource.Key3FarCut:
                case UISource.Key4FarFill:
                case UISource.Key4FarCut:
                case UISource.Key5FarFill:
                case UISource.Key5FarCut:
                case UISource.Key6FarFill:
                case UISource.Key6FarCut:
                    return false; //Far
                case UISource.Key1NearFill:
                case UISource.Key1NearCut:
                case UISource.Key2NearFill:
                case UISource.Key2NearCut:
                case UISource.Key3NearFill:
                case UISource.Key3NearCut:
                case UISource.Key4NearFill:
                case UISource.Key4NearCut:
                case UISource.Key5NearFill:
                case UISource.Key5NearCut:
                case UISource.Key6NearFill:
                case UISource.Key6NearCut:
                    return true; //Near
                default:
                    return true;
            }
        }

        /// <summary>
        /// Fill UI sources and any unlisted value return true, and cut sources return false. An
        /// unknown UISource therefore resolves to Near.Fill, or to Far.Fill when a back source is
        /// selected.
        /// </summary>
        private bool IsFill()
        {
            switch (EDPMSourceOpsModel.Instance.MasterUISource)
            {
                case UISource.Key1NearFill:
                case UISource.Key1FarFill:
                case UISource.Key2NearFill:
                case UISource.Key2FarFill:
                case UISource.Key3NearFill:
                case UISource.Key3FarFill:
                case UISource.Key4NearFill:
                case UISource.Key4FarFill:
                case UISource.Key5NearFill:
                case UISource.Key5FarFill:
                case UISource.Key6NearFill:
                case UISource.Key6FarFill:
                    return true; //Fill
                case UISource.Key1NearCut:
                case UISource.Key1FarCut:
                case UISource.Key2NearCut:
                case UISource.Key2FarCut:
                case UISource.Key3NearCut:
                case UISource.Key3FarCut:
                case UISource.Key4NearCut:
                case UISource.Key4FarCut:
                case UISource.Key5NearCut:
                case UISource.Key5FarCut:
                case UISource.Key6NearCut:
                case UISource.Key6FarCut:
                    return false; //Cut
                default:
                    return true;
            }
        }

        #endregion

        #region Event handlers
        /// <summary>
        /// Runs for any property change on a back-source property, without checking the property
        /// name. CPLHelper decodes both DIDs into a switch number and a channel number, and the
        /// master source changes only when both numbers match.
        /// </summary>
        private void OnBackSourceSelectedChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty prop = sender as DeviceProperty;

                int switchID;
                int id;
                CPLHelper.GetChannelID(prop.DID, out switchID, out id);
                int masterSwitchID;
                int masterID;
                CPLHelper.GetChannelID(EDPMSourceOpsModel.Instance.MasterEDPMSource.DID, out masterSwitchID, out masterID);

                if (switchID == masterSwitchID && id == masterID)
                {
                    bool isBackSourceSelected = Convert.ToBoolean(prop.Property);
                    // The channel number decoded from the DID is used directly as the index into
                    // the Channel collection.
                    SetMasterSource(isBackSourceSelected, eDPMIndex: 0, channelIndex: id); // eDPMIndex is 0 since sources page is channel based
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // With auto-scroll off, a checked button is left where it is.
                if (EDPMSourceOpsModel.Instance.IsAutoScroll)
                {
                    ToggleButton sourcebutton = sender as ToggleButton;
                    sourcebutton.BringIntoView();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Reset all controls on the page here.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Subscriptions are removed before the states are reset, so no device change can
                // update the page during cleanup.
                UnsubscribeFromLogicalSrcList();
                UnsubscribeBackSourceSelected();
                ResetEDPMStates();
                ResetChannelStates();
                // Only the keypad is hidden here; the keyboard popup is not touched.
                _keypad.Visibility = Visibility.Collapsed;
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resubscribe here, when returning back to this page
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // This subscribes again and at once refreshes the parameter group bindings.
                SubscribeToLogicalSrcList();
                base.Resubscribe();
                // Assigning MasterEDPM to itself runs its setter again with the current value.
                EDPMSourceOpsModel.Instance.MasterEDPM = EDPMSourceOpsModel.Instance.MasterEDPM;
                PageModel.MasterKnobControl = null;
                // This adds one handler per channel, the counterpart of the removal in
                // CleanUpResources.
                SubscribeBackSourceSelected();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        protected void OnExecuteFilterKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FrameworkElement source = (FrameworkElement)sender;
                MMS_Knob_Control knobControl = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = knobControl;
                // Like the keypad path, a knob with no value opens no keyboard, but here the knob
                // still becomes the master knob.
                if (knobControl.KnobValue != null)
                {
                    _keyboard.Input = knobControl.KnobValue;
                    _keyboard.HeaderMsg = knobControl.Title.ToString();
                    _keyboard.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void Keyboard_Enter(object sender, object value)
        {
            try
            {
                // A non-null entry becomes the filter text and the list is filtered again. A null
                // entry only swaps the header for a localized message and leaves the keyboard
                // open.
                if (value != null)
                {
                    string input = value.ToString();
                    EDPMSourceOpsModel.Instance.LogSrcFilterModel.FilterText = input;
                    _logSrcCollectionView.View.Refresh();
                    _keyboard.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // A missing localization node makes InnerText throw; the exception is logged
                    // and the keyboard is hidden.
                    _keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/KeyboardMsg").InnerText;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                _keyboard.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Cancel only releases the master knob; the keyboard is hidden here only when that step
        /// throws.
        /// </summary>
        private void Keyboard_Cancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                _keyboard.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs once per list item on each refresh. Acceptance depends only on the item's Name. An
        /// item that is not a SourceDispItem throws, the exception is logged, and Accepted is left
        /// unchanged.
        /// </summary>
        private void OnLogSrcFilter(object sender, FilterEventArgs e)
        {
            try
            {
                SourceDispItem item = e.Item as SourceDispItem;
                e.Accepted = EDPMSourceOpsModel.Instance.LogSrcFilterModel.IsAcceptedItem(item.Name);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }
}
