/*
 * Backs a page where the operator selects logical sources, sets each one's color and invert state,
 * and edits the red, green and blue values of the user colors. Sources with an ID of zero or below
 * are cast to SDNInvertID and go to the surface's four SND color and invert properties instead of
 * the source color list. OnLoaded subscribes to the logical, engineering and source color lists,
 * the eight SND properties and each panel user color's HiTally. Every notification is turned into
 * a message by the factory and queued on UIUpdater rather than touching controls directly.
 * CleanUpResources drops those subscriptions and Resubscribe attaches them again, so the two must
 * stay paired. Knobs and one shared numeric keypad write either to a knob's IProperty or to the
 * master user color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using MMS_Master;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Devices;
using Devices.CplParameters;
using LogNut;
using UIShared.UIUpdate;
using MMS_Master.Localization;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    public partial class UserSetups_PPSourceColors : PageBase
    {
        /// <summary>
        /// Static fields, so one command object of each kind is shared by every instance of the
        /// page, with this page type as owner.
        /// </summary>
        public static RoutedCommand SelectSourceCmd = new RoutedCommand("SelectSourceCmd", typeof(UserSetups_PPSourceColors));
        public static RoutedCommand ChooseSrcColorCmd = new RoutedCommand("ChooseSrcColorCmd", typeof(UserSetups_PPSourceColors));
        public static RoutedCommand ToggleINVCmd = new RoutedCommand("ToggleINVCmd", typeof(UserSetups_PPSourceColors));
        public static RoutedCommand UserColorSelect = new RoutedCommand("UserColorSelect", typeof(UserSetups_PPSourceColors));
        /// <summary>
        /// Created in OnLoaded and ticks every 0.1 s until the knob user color list has been
        /// initialized once; it then stops itself.
        /// </summary>
        private DispatcherTimer listTimer;
        private UserSetups_PPSourceColors_ViewModel _viewModel;
        /// <summary>
        /// Builds the UI update messages that every change handler below queues, each one tied to
        /// this page.
        /// </summary>
        private PanelPrefSourceColorUpdateUIMessageFactory _uiUpdateMessageFactory = new PanelPrefSourceColorUpdateUIMessageFactory();
        /// <summary>
        /// Handler instances are kept in fields so the same delegate that was attached can later be
        /// removed from the list events.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        private EventHandler colorlistReadyHandler;
        private EventHandler engListReadyHandler;
        /// <summary>
        /// One keypad dialog, created in OnLoaded and reused for every knob. Which Enter, Cancel
        /// and Trim handlers are attached depends on whether an ID knob or a color knob opened it.
        /// </summary>
        SWR_Num_Input _keypad;
        /// <summary>
        /// The knob that last opened the keypad; the Trim handlers and OnStopUpdateTextInput hook
        /// or unhook its KnobValueChanged event.
        /// </summary>
        CustomControls.MMS_Knob_Control _currentKeypadKnob;
        private delegate void AppendSndInvertParamsCallBack();
        /// <summary>
        /// Lets bringSourceIntoView post itself to the dispatcher thread when it is called from
        /// another thread.
        /// </summary>
        private delegate void bringSourceIntoViewCallBack(object value);
        public UserSetups_PPSourceColors()
        {
            try
            {
                // The view model is set as DataContext before InitializeComponent so bindings
                // resolve against it. The field then takes the static Instance, which PageModel
                // and ViewModel both return. Any exception is logged and the page is left partly
                // built.
                DataContext = new UserSetups_PPSourceColors_ViewModel();
                _viewModel = UserSetups_PPSourceColors_ViewModel.Instance;
                InitializeComponent();
                InitializeInput();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
            
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // In the designer no device or list subscriptions are made, but the rest of the
                // method still runs.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    SubscribeToLogicalSrcList();
                    SubscribeToEngSrcList();
                    // Kept in a field because Resubscribe and CleanUpResources reuse this same
                    // delegate.
                    colorlistReadyHandler = new EventHandler(Color_ListReady);
                    subscribeToColorSource(colorlistReadyHandler, Dispatcher);
                    SubscribeToSndEventChanged();
                    SubscribeToPanelColorProperties();
                }

                // Whenever the master logical ID changes, the matching row is scrolled into view.
                ViewModel.MasterLogical.PropertyChanged += MasterLogical_PropertyChanged;

                // i follows the position in UserColors, so entry i of UserColorList is filled from
                // panel color i. Panel colors whose HiTally has no value are skipped but still
                // advance i, which keeps the indexes aligned. Example: if the second panel color
                // has no value, UserColorList[1] keeps its current values and the third panel
                // color fills [2].
                int i = 0;
                foreach (PanelColor ud in Devices.Panel.Instance.UserColors)
                {
                    if (ud.HiTally.Property != null)
                    {
                        string tsid = ud.HiTally.Property.ToString();
                        ViewModel.UserColorList[i].BlueColorAgrb = PageHelper.GetPanelUserColorBlue(tsid).ToString();
                        ViewModel.UserColorList[i].RedColorAgrb = PageHelper.GetPanelUserColorRed(tsid).ToString();
                        ViewModel.UserColorList[i].GreenColorAgrb = PageHelper.GetPanelUserColorGreen(tsid).ToString();
                        ViewModel.UserColorList[i].SwatchColor = PageHelper.GetPanelUserSwatchColor(tsid);
                    }
                    i++;
                }

                // Slots 0, 2, 3 and 4 of the page model's knob table get the ID knob and the red,
                // blue and green knobs; slot 1 is not set here.
                PageModel.KnobControls[0] = LogicalIDKnob;
                PageModel.KnobControls[2] = RedHueKnob;
                PageModel.KnobControls[3] = BlueHueKnob;
                PageModel.KnobControls[4] = GreenHueKnob;

                // A new keypad is made on each load and owned by the main window, so the modal
                // dialog opens over it.
                _keypad = new SWR_Num_Input();
                _keypad.Owner = Application.Current.MainWindow;
                // The source color list may have no items yet, so CheckList polls every 100 ms
                // until it does.
                listTimer = new DispatcherTimer();
                listTimer.Interval = TimeSpan.FromSeconds(.1);
                listTimer.Tick += new EventHandler(CheckList);
                listTimer.Start();
                // The handler removes itself so later Loaded events do not subscribe a second
                // time; after that, subscribing again goes through Resubscribe.
                Loaded -= new RoutedEventHandler(OnLoaded);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Until the flag is set, each tick checks the source color list. Once the list has at
        /// least one item, the knob user color list is updated a single time and the flag is set.
        /// The next tick sees the flag and stops the timer. If the flag was already set earlier,
        /// the first tick just stops the timer without an update.
        /// </summary>
        private void CheckList(object sender, EventArgs e)
        {
            if (ViewModel.initializedUserColorUpdate)
            {
                listTimer.Stop();
                // Removing a new delegate for the same method and target works because delegate
                // equality compares method and target.
                listTimer.Tick -= new EventHandler(CheckList);
            }
            else
            {
                ListSrcAliasSrcColors list = SystemResources.Frame.ListCollection.SourceAliasSourceColors as ListSrcAliasSrcColors;
                if (list.ItemList.Count() > 0)
                {
                    ViewModel.UpdateKnobUserColorList(true);
                    ViewModel.initializedUserColorUpdate = true;
                }
            }
        }
        /// <summary>
        /// Undoes OnLoaded and Resubscribe. It resets the surface state and the panel user colors,
        /// drops every list and property subscription, and then runs the base cleanup. An exception
        /// stops the remaining steps and is logged.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                ResetSurfaceState();
                Devices.Panel.Instance.ResetUserColors();

                UnsubscribeFromLogicalSrcList();
                UnsubscribeFromEngSrcList();
                UnsubscribeFromColorSource(colorlistReadyHandler);
                UnsubscribeToSndEventChanged();
                UnSubscribeToPanelColorProperties();

                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Attaches the same subscriptions as OnLoaded, reusing the colorlistReadyHandler created
        /// there. It then clears the master knob and refreshes the knob control and the logical
        /// source list before resubscribing the panel user colors.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToLogicalSrcList();
                SubscribeToEngSrcList();
                subscribeToColorSource(colorlistReadyHandler, Dispatcher);
                SubscribeToSndEventChanged();
                SubscribeToPanelColorProperties();

                PageModel.MasterKnobControl = null;
                ViewModel.UpdateKnobControl();
                ViewModel.UpdateLogicalSourceList();

                Devices.Panel.Instance.ResubscribeUserColors();

                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Scrolls the source list so the row whose LogicalSrcID equals value is visible. A call
        /// from a non-UI thread is re-posted at Send priority and returns at once.
        /// </summary>
        private void bringSourceIntoView(object value)
        {
            if (value == null)
                return;
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new bringSourceIntoViewCallBack(bringSourceIntoView), value);
                }
                else
                {
                    // Walks the ItemsControl's template. Its first visual child is taken as the
                    // ScrollViewer, whose content is the ItemsPresenter, and the presenter's first
                    // child as the VirtualizingStackPanel. If that panel is missing, nothing
                    // scrolls.
                    ItemsControl ic = SourceColorsControl;
                    if (VisualTreeHelper.GetChildrenCount(ic) > 0)
                    {

                        ScrollViewer scrollViewer = VisualTreeHelper.GetChild(ic, 0) as ScrollViewer;
                        ItemsPresenter itemsPresenter = (ItemsPresenter)scrollViewer.Content;
                        VirtualizingStackPanel myVirtualizingStackPanel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingStackPanel;
                        if (myVirtualizingStackPanel != null)
                        {
                            // toScroll counts the rows before the match and is compared with the
                            // panel offset as an item position. Example: match at position 6 with
                            // offset 0 and viewport height 5 gives 6 >= 0 + 5, so the offset
                            // becomes 6. With offset 4 the row is already visible and nothing
                            // moves.
                            int toScroll = 0;
                            // The Int16 conversion throws for a value that is not numeric or is
                            // out of range; the catch logs it.
                            int currentItemNumber = Convert.ToInt16(value);
                            foreach (LogicalIDModel model in ViewModel.LogicalSourceList)
                            {
                                if (model.LogicalSrcID == currentItemNumber)
                                {
                                    if (toScroll < myVirtualizingStackPanel.VerticalOffset || toScroll >= myVirtualizingStackPanel.VerticalOffset + myVirtualizingStackPanel.ViewportHeight)
                                        myVirtualizingStackPanel.SetVerticalOffset(toScroll);
                                    break;
                                }
                                toScroll++;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// The ready handler is attached before the list's Subscribe is called, so it is already in
        /// place when the list starts delivering.
        /// </summary>
        private void subscribeToColorSource(EventHandler listReadyHandler, Dispatcher dispatcher)
        {
            try
            {
                SystemResources.Frame.ListCollection.SourceAliasSourceColors.ListReady += colorlistReadyHandler;
                SystemResources.Frame.ListCollection.SourceAliasSourceColors.Subscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        private void UnsubscribeFromColorSource(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.SourceAliasSourceColors.ListReady -= colorlistReadyHandler;
                SystemResources.Frame.ListCollection.SourceAliasSourceColors.Unsubscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Hooks OnUpdateUserColor to the HiTally property of every panel user color; the matching
        /// unsubscribe loop removes equal delegates.
        /// </summary>
        private void SubscribeToPanelColorProperties()
        {
            foreach (PanelColor pc in Devices.Panel.Instance.UserColors)
            {
                PanelDeviceProperty d = pc.HiTally;
                d.PropertyChanged += new PropertyChangedEventHandler(OnUpdateUserColor);
            }
        }
        private void UnSubscribeToPanelColorProperties()
        {
            foreach (PanelColor pc in Devices.Panel.Instance.UserColors)
            {
                PanelDeviceProperty d = pc.HiTally;
                d.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateUserColor);
            }
        }
        /// <summary>
        /// The same handler goes on all eight surface SND properties: four colors and four inverts.
        /// If one is not a DeviceProperty, the cast yields null, the next line throws, and the
        /// subscriptions after it are skipped while the exception is logged.
        /// </summary>
        private void SubscribeToSndEventChanged()
        {
            try
            {
                DeviceProperty SndBtnColor1 = SystemResources.Frame.Surface.DelegateColor as DeviceProperty;
                SndBtnColor1.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnColor2 = SystemResources.Frame.Surface.SecondShiftSndColor as DeviceProperty;
                SndBtnColor2.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnColor3 = SystemResources.Frame.Surface.ThirdShiftSndColor as DeviceProperty;
                SndBtnColor3.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnColor4 = SystemResources.Frame.Surface.FourthShiftSndColor as DeviceProperty;
                SndBtnColor4.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert1 = SystemResources.Frame.Surface.DelegateSndInvert as DeviceProperty;
                SndBtnInvert1.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert2 = SystemResources.Frame.Surface.SecondShiftSndInvert as DeviceProperty;
                SndBtnInvert2.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert3 = SystemResources.Frame.Surface.ThirdShiftSndInvert as DeviceProperty;
                SndBtnInvert3.PropertyChanged += OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert4 = SystemResources.Frame.Surface.FourthShiftSndInvert as DeviceProperty;
                SndBtnInvert4.PropertyChanged += OnSndPropertiesChanged;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

        }
        /// <summary>
        /// Mirrors SubscribeToSndEventChanged property for property, in the same order.
        /// </summary>
        private void UnsubscribeToSndEventChanged()
        {
            try
            {
                DeviceProperty SndBtnColor1 = SystemResources.Frame.Surface.DelegateColor as DeviceProperty;
                SndBtnColor1.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnColor2 = SystemResources.Frame.Surface.SecondShiftSndColor as DeviceProperty;
                SndBtnColor2.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnColor3 = SystemResources.Frame.Surface.ThirdShiftSndColor as DeviceProperty;
                SndBtnColor3.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnColor4 = SystemResources.Frame.Surface.FourthShiftSndColor as DeviceProperty;
                SndBtnColor4.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert1 = SystemResources.Frame.Surface.DelegateSndInvert as DeviceProperty;
                SndBtnInvert1.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert2 = SystemResources.Frame.Surface.SecondShiftSndInvert as DeviceProperty;
                SndBtnInvert2.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert3 = SystemResources.Frame.Surface.ThirdShiftSndInvert as DeviceProperty;
                SndBtnInvert3.PropertyChanged -= OnSndPropertiesChanged;

                DeviceProperty SndBtnInvert4 = SystemResources.Frame.Surface.FourthShiftSndInvert as DeviceProperty;
                SndBtnInvert4.PropertyChanged -= OnSndPropertiesChanged;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Creates the handler, subscribes it, and then calls it once directly, so an update is
        /// queued even if the list was already ready before subscribing.
        /// </summary>
        private void SubscribeToLogicalSrcList()
        {
            logicallistReadyHandler = new EventHandler(OnLogicalSourceListReady);
            SubscribeToLogicalSources(logicallistReadyHandler);
            OnLogicalSourceListReady(null, EventArgs.Empty); // catch update if list is ready when subscribing in case event doesn't get triggered.
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= new EventHandler(OnLogicalSourceListReady);
        }
        /// <summary>
        /// The engineering list is subscribed before the ready handler is attached.
        /// </summary>
        private void SubscribeToEngSrcList()
        {
            SystemResources.Frame.ListCollection.EngSourceList.Subscribe();
            engListReadyHandler = new EventHandler(OnEngSourceListReady);
            SubscribeToEngineeringSources(engListReadyHandler);
        }
        /// <summary>
        /// This is the reverse order: the handler is detached first, then the list is unsubscribed.
        /// </summary>
        private void UnsubscribeFromEngSrcList()
        {
            UnsubscribeFromEngineeringSources(engListReadyHandler);
            engListReadyHandler -= new EventHandler(OnEngSourceListReady);
            SystemResources.Frame.ListCollection.EngSourceList.Unsubscribe();
        }
        /// <summary>
        /// Queues a logical source update message built with the fixed value 12. The update itself
        /// runs later, when UIUpdater processes its queue.
        /// </summary>
        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            try
            {
                int x = 12;
                UIUpdateMessage updateMessage = _uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, x);
                UIUpdater.Instance.MessageQueue.Add(updateMessage);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Queues the same message as the logical list handler but has no try/catch, so a failure
        /// reaches whatever raised the event.
        /// </summary>
        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            int x = 12;
            UIUpdateMessage updateMessage = _uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, x);
            UIUpdater.Instance.MessageQueue.Add(updateMessage);
        }
        /// <summary>
        /// Queues a color list update sized by the current number of logical sources.
        /// </summary>
        private void Color_ListReady(object sender, EventArgs e)
        {
            try
            {
                UIUpdateMessage updateMessage = _uiUpdateMessageFactory.CreateUpdateColorListMessage(this, (ViewModel.LogicalSourceList.Count));
                UIUpdater.Instance.MessageQueue.Add(updateMessage);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Queues an SND update carrying the DID of the property that changed; a sender that is not
        /// a DeviceProperty is ignored.
        /// </summary>
        private void OnSndPropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty property = sender as DeviceProperty;

                if (property != null)
                {
                    UIUpdateMessage updateMessage = _uiUpdateMessageFactory.CreateUpdateSDNPropertiesMessage(this, (int)property.DID);
                    UIUpdater.Instance.MessageQueue.Add(updateMessage);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Any HiTally change queues an update covering the whole UserColorList count, not just the
        /// color that changed.
        /// </summary>
        public void OnUpdateUserColor(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                PanelDeviceProperty property = sender as PanelDeviceProperty;
                if (property != null)
                {
                    UIUpdateMessage updateMessage = _uiUpdateMessageFactory.CreateUpdateUserColorListMessage(this, ViewModel.UserColorList.Count);
                    UIUpdater.Instance.MessageQueue.Add(updateMessage);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// The master's Property value is passed as the ID; bringSourceIntoView returns at once for
        /// null.
        /// </summary>
        private void MasterLogical_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bringSourceIntoView(ViewModel.MasterLogical.Property);
        }
        /// <summary>
        /// Enter from the ID keypad, whose Tag holds the knob's IProperty. A zero is raised to 1
        /// before it is written, and the value then selects that source. Example: entering 0 writes
        /// 1 and selects source 1; entering 7 writes and selects 7. A dot value writes nothing but
        /// still closes the keypad.
        /// </summary>
        protected void keypad_Enter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            try
            {
                IProperty keypad_Enter = _keypad.Tag as IProperty;

                if (!MMSMasterHelper.IsDot(Value))
                {
                    if (Convert.ToInt16(Value) == 0)
                    {
                        Value = 1;
                    }
                    keypad_Enter.Property = Value;
                    int InputKeyValue = Convert.ToInt16(Value);
                    ViewModel.ManageSelection(InputKeyValue, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Runs in finally, so the keypad is hidden and the master knob cleared even when
                // the write throws.
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;

            }

            // The handlers are removed after every Enter so the next opener, possibly the color
            // path, starts with only its own set. The openers add them on every opening, so
            // leftovers would run again on the next press.
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
        }
        /// <summary>
        /// Cancel for the ID keypad clears the master knob and detaches the ID handler set; it does
        /// not change the keypad's Visibility here.
        /// </summary>
        protected void keypad_Cancel(object sender)
        {
            try
            {

                PageModel.MasterKnobControl = null;

                _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Cancel for the color keypad detaches the color handler set and clears the master knob.
        /// </summary>
        protected void OnColorKeypadCancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
                _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(OnColorKeypadEnter);
                _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(OnColorKeypadCancel);
                _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnColorKeypadTrim);
                _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Enter for the color keypad, whose Tag holds the knob Title. "Red", "Green" or "Blue"
        /// picks the channel set on the master user color; any other title sets nothing. A dot
        /// value skips the write but still hides the keypad and detaches the handlers.
        /// </summary>
        protected void OnColorKeypadEnter(object sender, object Value)
        {
            try
            {
                if (!MMSMasterHelper.IsDot(Value))
                {
                    int InputKeyValue = Convert.ToInt32(Value);
                    _keypad = (SWR_Num_Input)sender;
                    if (_keypad.Tag.Equals("Red")) { ViewModel.MasterUserColor.SetRed(InputKeyValue); }
                    else if (_keypad.Tag.Equals("Green")) { ViewModel.MasterUserColor.SetGreen(InputKeyValue); }
                    else if (_keypad.Tag.Equals("Blue")) { ViewModel.MasterUserColor.SetBlue(InputKeyValue); }
                }
                _keypad.Visibility = Visibility.Collapsed;
                _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(OnColorKeypadEnter);
                _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(OnColorKeypadCancel);
                _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnColorKeypadTrim);
                _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                PageModel.MasterKnobControl = null;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Live update while the ID keypad is open. While IsUpdateStopAwhile is set, knob turns are
        /// fed back into the keypad text. Each non-dot trimmed value is written to the tagged
        /// property and selected at once, without the zero-to-one rule that Enter applies.
        /// </summary>
        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

                if (!MMSMasterHelper.IsDot(Value))
                {
                    IProperty keypad_Trim = _keypad.Tag as IProperty;
                    keypad_Trim.Property = Value;
                    int InputKeyValue = Convert.ToInt16(Value);
                    ViewModel.ManageSelection(InputKeyValue, true);
                }
            }
            catch (Exception e)
            {

                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Color keypad counterpart of OnKeypad_Trim: each non-dot trimmed value sets the titled
        /// channel of the master user color immediately.
        /// </summary>
        protected void OnColorKeypadTrim(object sender, object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

                if (!MMSMasterHelper.IsDot(Value))
                {
                    int InputKeyValue = Convert.ToInt32(Value);
                    _keypad = (SWR_Num_Input)sender;
                    if (_keypad.Tag.Equals("Red")) { ViewModel.MasterUserColor.SetRed(InputKeyValue); }
                    else if (_keypad.Tag.Equals("Green")) { ViewModel.MasterUserColor.SetGreen(InputKeyValue); }
                    else if (_keypad.Tag.Equals("Blue")) { ViewModel.MasterUserColor.SetBlue(InputKeyValue); }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Copies the knob's current value into the keypad's text input.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Ends the live copying by removing OnKeypadTextInputUpdated from the current knob.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= new CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Opens the keypad when a knob is clicked. The knob becomes the master knob, its range and
        /// value are copied, the Tag is set to its property, and the ID handler set is wired.
        /// LogicalIDKnob gets a localized header; other knobs show their title. ShowDialog blocks
        /// until the keypad closes.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as CustomControls.MMS_Knob_Control;
                PageModel.MasterKnobControl = _currentKeypadKnob;

                string panelIDRef = LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/UserSetups/SuitePrefs/LogicalID2");

                double knobMax = _currentKeypadKnob.KnobValueMax;
                double knobMin = _currentKeypadKnob.KnobValueMin;

                if (_currentKeypadKnob.Name.Equals("LogicalIDKnob")) { _keypad.HeaderMsg = panelIDRef; }
                else { _keypad.HeaderMsg = _currentKeypadKnob.Title; }

                _keypad.KnobMax = knobMax;
                _keypad.KnobMin = knobMin;

                IProperty knobProperty = _currentKeypadKnob.KnobProperty;
                _keypad.Input = _currentKeypadKnob.KnobValue;
                _keypad.Tag = knobProperty;
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);

                _keypad.ShowDialog();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Same as OnExecuteKnobValueEnter for color knobs. The Tag is the title string that
        /// OnColorKeypadEnter matches, the input is converted to Int16, and the color handler set
        /// is wired.
        /// </summary>
        protected void OnExecuteColorValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as CustomControls.MMS_Knob_Control;
                PageModel.MasterKnobControl = _currentKeypadKnob;

                _keypad.HeaderMsg = _currentKeypadKnob.Title;
                _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                _keypad.Input = Convert.ToInt16(_currentKeypadKnob.KnobValue);
                _keypad.Tag = _currentKeypadKnob.Title;
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnColorKeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnColorKeypadCancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnColorKeypadTrim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);

                _keypad.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// A turn of an ID knob writes the value to the knob's property, makes the knob master if
        /// it is not already, and selects the source with that same number.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                CustomControls.MMS_Knob_Control senderknob = (CustomControls.MMS_Knob_Control)sender;
                IProperty knobProperty = senderknob.KnobProperty;
                knobProperty.Property = Value;
                if (PageModel.MasterKnobControl != senderknob) PageModel.MasterKnobControl = senderknob;
                int InputKeyValue = Convert.ToInt16(Value);
                ViewModel.ManageSelection(InputKeyValue, true);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Passes the red knob's value and "RED" to IncColorHi on the master user color, then makes
        /// this knob master if it is not already.
        /// </summary>
        protected void OnRedHueKnobValueSet(object sender, object Value)
        {
            try
            {
                CustomControls.MMS_Knob_Control senderknob = (CustomControls.MMS_Knob_Control)sender;
                int val = Convert.ToInt32(Value);
                ViewModel.MasterUserColor.IncColorHi(val, "RED");
                if (PageModel.MasterKnobControl != senderknob) PageModel.MasterKnobControl = senderknob;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Blue counterpart of OnRedHueKnobValueSet, passing "BLUE".
        /// </summary>
        protected void OnBlueHueKnobValueSet(object sender, object Value)
        {
            try
            {
                CustomControls.MMS_Knob_Control senderknob = (CustomControls.MMS_Knob_Control)sender;
                int val = Convert.ToInt32(Value);
                ViewModel.MasterUserColor.IncColorHi(val, "BLUE");
                if (PageModel.MasterKnobControl != senderknob) PageModel.MasterKnobControl = senderknob;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Green counterpart of OnRedHueKnobValueSet, passing "GREEN".
        /// </summary>
        protected void OnGreenHueKnobValueSet(object sender, object Value)
        {
            try
            {
                CustomControls.MMS_Knob_Control senderknob = (CustomControls.MMS_Knob_Control)sender;
                int val = Convert.ToInt32(Value);
                ViewModel.MasterUserColor.IncColorHi(val, "GREEN");
                if (PageModel.MasterKnobControl != senderknob) PageModel.MasterKnobControl = senderknob;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Selects a source with false as the second argument, where the knob and keypad paths pass
        /// true. The parameter must be a boxed int; any other type throws on unboxing and is
        /// logged.
        /// </summary>
        private void ExecuteSelectSource(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ViewModel.ManageSelection((int)e.Parameter, false);
            }
            catch (Exception exp)
            {
                LogManager.LogException(exp);
            }
        }
        /// <summary>
        /// The parameter's string form is used as the color name passed to ChangeSourceColor.
        /// </summary>
        private void ExecuteChooseSrcColor(object sender, ExecutedRoutedEventArgs e)
        {

            try
            {
               ChangeSourceColor(e.Parameter.ToString());
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Applies the color to every selected index. Positive indexes go to the source alias color
        /// list; zero and below are cast to SDNInvertID and set the matching surface SND color.
        /// Each index is then recorded in the user color lists, and the color becomes the view
        /// model's selected color. Example: selection {4, 9} with "USER2" sets both in the list and
        /// adds both to User2List.
        /// </summary>
        public void ChangeSourceColor(string color)
        {
            ListSrcAliasSrcColors listSort = SystemResources.Frame.ListCollection.SourceAliasSourceColors as ListSrcAliasSrcColors;
            foreach (int index in ViewModel.SelectedIndexList)
            {
                if (index > 0)
                {
                    listSort.SetSourceColor(color, index);

                }
                else
                {
                    ChangeSndColor(color, (SDNInvertID)index);
                }
                SetUserLists(color, index);
            }
      
            ViewModel.SelectedColor = color;
        }

        /// <summary>
        /// A color from USER1 to USER5 adds the index to that one list only and leaves it in any
        /// other user list. Any other color removes the index from all five lists.
        /// </summary>
        public void SetUserLists(string color, int index)
        {
            switch (color)
            {
                case "USER1":
                    ViewModel.User1List.Add(index);
                    break;
                case "USER2":
                    ViewModel.User2List.Add(index);
                    break;
                case "USER3":
                    ViewModel.User3List.Add(index);
                    break;
                case "USER4":
                    ViewModel.User4List.Add(index);
                    break;
                case "USER5":
                    ViewModel.User5List.Add(index);
                    break;
                default:
                    ViewModel.User1List.Remove(index);
                    ViewModel.User2List.Remove(index);
                    ViewModel.User3List.Remove(index);
                    ViewModel.User4List.Remove(index);
                    ViewModel.User5List.Remove(index);
                    break;
            }
        }
        /// <summary>
        /// Maps the SND ID to its surface color property; an ID matching none of the four cases
        /// changes nothing.
        /// </summary>
        public void ChangeSndColor(string color, SDNInvertID SDNInvertID)
        {
            try
            {
                switch (SDNInvertID)
                {
                    case SDNInvertID.DelegateSndInvert:
                        SystemResources.Frame.Surface.DelegateColor.Property = color;
                        break;
                    case SDNInvertID.SecondShiftSndInvert:
                        SystemResources.Frame.Surface.SecondShiftSndColor.Property = color;
                        break;
                    case SDNInvertID.ThirdShiftSndInvert:
                        SystemResources.Frame.Surface.ThirdShiftSndColor.Property = color;
                        break;
                    case SDNInvertID.FourthShiftSndInvert:
                        SystemResources.Frame.Surface.FourthShiftSndColor.Property = color;
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// The parameter is the clicked source. If it is not selected, only that source toggles. If
        /// it is selected, the new state is the opposite of the first selected source's state. That
        /// state goes to every selected source when multi-select is on, otherwise only to the
        /// first. Example: selection [3, 5], source 3 not inverted, multi-select on: both become
        /// inverted, even if 5 already was.
        /// </summary>
        private void ExecuteToggleINV(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                int val = Convert.ToInt16(e.Parameter);
                if (!ViewModel.SelectedIndexList.Contains(val))
                {
                    ToggleINVHelperFunction(val, !ViewModel.LogicalSourceDic[val].IsInverted);
                }
                else
                {
                    int firstIndex = ViewModel.SelectedIndexList[0];
                    bool isInverted = !ViewModel.LogicalSourceDic[firstIndex].IsInverted;
                    if (ViewModel.IsMultiSelectChecked)
                    {
                        foreach (int srcAliasID in ViewModel.SelectedIndexList)
                        {
                            ToggleINVHelperFunction(srcAliasID, isInverted);
                        }
                    }
                    else
                    {
                        ToggleINVHelperFunction(firstIndex, isInverted);
                    }

                }
            }
            catch (Exception exp)
            {
                LogManager.LogException(exp);
            }

        }
        /// <summary>
        /// Positive IDs go to the color list with the state as 1 or 0 via Convert.ToByte; zero and
        /// below go to the surface SND invert properties.
        /// </summary>
        private void ToggleINVHelperFunction(int srcAliasID, bool isInverted)
        {
            if (srcAliasID > 0)
            {
                ListSrcAliasSrcColors listSort = SystemResources.Frame.ListCollection.SourceAliasSourceColors as ListSrcAliasSrcColors;
                listSort.ToggleInvert(srcAliasID, Convert.ToByte(isInverted));

            }
            else
            {
                ToggleSndINV(srcAliasID, isInverted);
            }
        }
        /// <summary>
        /// Same ID mapping as ChangeSndColor, applied to the four invert properties.
        /// </summary>
        public void ToggleSndINV(int srcAliasID, bool isInverted)
        {
            try
            {
                switch ((SDNInvertID)srcAliasID)
                {
                    case SDNInvertID.DelegateSndInvert:
                        SystemResources.Frame.Surface.DelegateSndInvert.Property = isInverted;
                        break;
                    case SDNInvertID.SecondShiftSndInvert:
                        SystemResources.Frame.Surface.SecondShiftSndInvert.Property = isInverted;
                        break;
                    case SDNInvertID.ThirdShiftSndInvert:
                        SystemResources.Frame.Surface.ThirdShiftSndInvert.Property = isInverted;
                        break;
                    case SDNInvertID.FourthShiftSndInvert:
                        SystemResources.Frame.Surface.FourthShiftSndInvert.Property = isInverted;
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Uses the model's ColorId as the color name. A parameter that is not a UserColorModel
        /// gives null, and the resulting exception is logged.
        /// </summary>
        private void ExecuteUserColorSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                UserColorModel model = e.Parameter as UserColorModel;
                ChangeSourceColor(model.ColorId.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// The base-class view of the same view model object; the setter casts, so a value of
        /// another type throws.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (UserSetups_PPSourceColors_ViewModel)value;
            }
        }
        public UserSetups_PPSourceColors_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }
    }
}
