/*
 * Code-behind for the router control page. It lets the operator pick a master router destination,
 * assign its router source by button, rotary knob, numeric keypad or name search, set protection
 * levels and toggle RMem, all by writing device properties reached through the RouterControlModel
 * singleton. The constructor and Resubscribe attach handlers to each router source's name and
 * enabled properties and to the engineer and router source list subscriptions. CleanUpResources
 * detaches them and parks the master destination so that Resubscribe can restore and recheck it.
 * List and name changes are queued as messages to UIUpdater instead of being applied directly.
 * Knob turns are delayed by a 500 ms DispatcherTimer whose Tag flags a pending selection, and
 * while a selection is pending, device name echoes do not overwrite it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MMS_Master.CustomControls;
using Devices;
using Devices.CplParameters;
using UIShared.UIUpdate;
using LogNut;
using System.Windows.Threading;
using MMS_Master.Localization;
using NameIntDispItem = Devices.ListNamePlus.NameIntDispItem;

namespace MMS_Master.Pages.Router
{
    public partial class Router_Control : PageBase
    {
        /// <summary>
        /// Delegate registered with the engineer source list subscription. It is kept so
        /// UnsubscribeFromEngSrcList can pass the same instance back.
        /// </summary>
        private EventHandler engListReadyHandler;
        /// <summary>
        /// Delegate for router source list readiness. Both router name subscription methods assign
        /// it, so it holds whichever instance was created last.
        /// </summary>
        private EventHandler routerSourcesListReadyHandler;
        /// <summary>
        /// Builds the UI update messages that this page adds to the UIUpdater queue, instead of
        /// touching controls from property change callbacks.
        /// </summary>
        private RouterControlUpdateUIMessageFactory uiUpdateMessageFactory = new RouterControlUpdateUIMessageFactory();

        /// <summary>
        /// Holds the master destination between CleanUpResources, which saves it and clears the
        /// model's copy, and Resubscribe, which writes it back before rechecking it.
        /// </summary>
        private RouterControlModel.RouterDestItem RouterDestinationItemTemp = null;

        /// <summary>
        /// Numeric keypad dialog, created once in the constructor and reused. Its Enter, Cancel,
        /// Trim and StopUpdateTextInput events drive the keypad handlers below.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Text keyboard dialog used by the source name search. Its Enter event applies the typed
        /// name.
        /// </summary>
        private SWR_Keyboard_Input keyboard;

        /// <summary>
        /// Router name properties this page has hooked, so CleanUpResources can remove exactly
        /// those handlers and empty the list before Resubscribe refills it.
        /// </summary>
        private List<DeviceProperty> dpRouterSrcName;

        /// <summary>
        /// Knob whose value the open keypad edits. The keypad handlers attach and detach its
        /// KnobValueChanged handler.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob;

        /// <summary>
        /// Commands raised by the page's buttons, each carrying its target in the command
        /// parameter: a RouterDestItem for destination and RMem selection, a NameIntDispItem for
        /// source selection, and a string key for protection level.
        /// </summary>
        public static readonly RoutedCommand RouterDestinationSelect = new RoutedCommand("RouterDestinationSelect", typeof(Router_Control));
        public static readonly RoutedCommand RouterSourceSelect = new RoutedCommand("RouterSourceSelect", typeof(Router_Control));
        public static readonly RoutedCommand ProtectionLevelSelect = new RoutedCommand("ProtectionLevelSelect", typeof(Router_Control));
        public static readonly RoutedCommand RMemEnableSelect = new RoutedCommand("RMemEnableSelect", typeof(Router_Control));

        /// <summary>
        /// Its Tag holds a bool: true while a knob selection waits to be applied, false otherwise.
        /// OnRouterSrcNameChanged casts and reads it, and the constructor gives it false.
        /// </summary>
        private DispatcherTimer selectRouterSrcTimer; //set to 500 milli seconds when a knob is completed spun.

        public Router_Control()
        {
            // A failure in any step is logged and the remaining constructor steps are skipped.
            try
            {
                //Defines the Page Model for this page
                PageModel = RouterControlModel.Instance;

                //Initialize GUI comnponents
                InitializeComponent();     
                InitializeInput();

                //Subscribe to List Changes
                SubscribeToRouterSourceEnabledProperty();
                SubscribeToEngSrcList();
                SubscribeToRouterNameList();
                SubscribeToNewRouterNameList();

                // Each router source's name property gets two handlers. One tracks the master
                // destination's source name; the other requests an engineer source list refresh on
                // any name change.
                dpRouterSrcName = new List<DeviceProperty>();
                for (int i = 0; i < SystemResources.Frame.RtrSource.Count; i++)
                {
                    DeviceProperty dp = SystemResources.Frame.RtrSource[i].RouterName as DeviceProperty;
                    dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnRouterSrcNameChanged);
                    dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSourcesRouterNameChanged);
                    dpRouterSrcName.Add(dp);
                }

                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(Keypad_Enter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(Keypad_Cancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                _keypad.Owner = Application.Current.MainWindow;

                keyboard = new SWR_Keyboard_Input();
                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                keyboard.Owner = Application.Current.MainWindow;

                //Refresh the item collections
                RouterControlModel.Instance.UpdateRouterDestItems();

                // Picks the first destination whose source is enabled as the initial master. If
                // none is enabled, the model's current master is left as it is.
                foreach( RouterControlModel.RouterDestItem dd in RouterControlModel.Instance.RouterDestItems  )
                {
                    bool isEnable = Convert.ToBoolean( dd.RtrSource.IsEnabled.Property );
                    if( isEnable == true )
                    {
                        RouterControlModel.Instance.MasterRouterDestItem = dd;
                        break;
                    }
                }

                // The interval is the delay between a knob selection and writing that source to
                // the device.
                selectRouterSrcTimer = new DispatcherTimer();
                selectRouterSrcTimer.Interval = TimeSpan.FromMilliseconds(500);
                selectRouterSrcTimer.Tick += new EventHandler(this.OnSelectRouterSrcTimerTick);

                selectRouterSrcTimer.Tag = false;
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
            }
        }
        

        #region Keyboard Input

        /// <summary>
        /// Treats the typed text as a router source name. A zero index from
        /// SearchIndexFromRouterSource is taken as no match and leaves the master destination's
        /// source unchanged. The keyboard is hidden in both cases, and also after an exception is
        /// logged.
        /// </summary>
        private void Keyboard_Enter(object sender, object value)
        {
            try
            {
                uint id = RouterControlModel.Instance.SearchIndexFromRouterSource(value.ToString());
                if (id != 0)
                    RouterControlModel.Instance.MasterRouterDestItem.RtrSource.RouterName.Property = value.ToString();
                keyboard.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Hidden;
            }
        }

        private void Keyboard_Cancel(object sender)
        {
			try
			{
			}
            catch (Exception ex)
			{
                LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Hidden;
			}
        }
        #endregion Keyboard Input

        #region Keypad Input
        /// <summary>
        /// A dot entry restores the router name's default for the keypad's data type. Any other
        /// entry is read as a source index, converted to its name and written to the master
        /// destination. A value Convert.ToUInt32 cannot read throws, is logged, and leaves the
        /// keypad shown.
        /// </summary>
        private void Keypad_Enter(object sender, object Value)
        {
            try
            {
				_keypad = (SWR_Num_Input)sender;
                if (MMSMasterHelper.IsDot(Value))
                {
                    RouterControlModel.Instance.MasterRouterDestItem.RtrSource.RouterName.SetDefaultProperty(_keypad.DataType);
                }
                else
                {
                    RouterControlModel.Instance.MasterRouterDestItem.RtrSource.RouterName.Property =
                        RouterControlModel.Instance.SearchRouterSourceFromIndex(Convert.ToUInt32(Value));
                }
                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
				LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Cancelling only releases the selected knob; no property is written.
        /// </summary>
        private void Keypad_Cancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Opens the keypad for the clicked knob, seeded with its value, title and range.
        /// ShowDialog blocks until the keypad closes, so the KnobValueChanged handler mirrors knob
        /// turns into the keypad text only while the dialog is open and is removed right after.
        /// Nothing opens when the knob has no value.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                currentKeypadKnob = sender as MMS_Knob_Control;
                DeviceProperty param = currentKeypadKnob.KnobProperty as DeviceProperty;
                PageModel.MasterKnobControl = currentKeypadKnob;
                if (currentKeypadKnob.KnobValue != null)
                {
                    _keypad.Input = currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = currentKeypadKnob.Title.ToString();
                    _keypad.Tag = param;
                    _keypad.KnobMax = currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = currentKeypadKnob.KnobValueMin;

                    currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);

                    _keypad.ShowDialog();
                    currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            }
            catch (Exception ex)
            {
				LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Trim applies a keypad value without closing the keypad. If the keypad had paused text
        /// mirroring, the knob handler is attached again first. A dot value writes nothing.
        /// </summary>
        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
                if (!MMSMasterHelper.IsDot(Value))
                {
                    RouterControlModel.Instance.MasterRouterDestItem.RtrSource.RouterName.Property =
                        RouterControlModel.Instance.SearchRouterSourceFromIndex(Convert.ToUInt32(Value));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Echoes each knob change into the keypad's displayed text while the dialog is open.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches the mirroring handler. Removal with a new delegate works because delegates
        /// compare equal by target and method.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion Keypad Input

        #region CommandHandler

        /// <summary>
        /// Knob turns do not write to the device directly. A value that names a source other than
        /// NOSRC is stored as the pending master source name and id, the timer is started, and Tag
        /// is set so device name echoes are ignored until it ticks. Example: turning to 5 with a
        /// valid source sets MasterRouterSrcID to 5, and OnSelectRouterSrcTimerTick writes that
        /// name once the interval passes. The knob becomes the master knob whether or not the value
        /// named a source.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;

                string rName = RouterControlModel.Instance.SearchRouterSourceFromIndex(Convert.ToUInt32(Value));

                if(rName != "NOSRC")
                {
                    RouterControlModel.Instance.IsKnobScrolled = true;
                    RouterControlModel.Instance.MasterRouterSrcName = RouterControlModel.Instance.SearchRouterSourceFromIndex(Convert.ToUInt32(Value));
                    RouterControlModel.Instance.MasterRouterSrcID = Convert.ToInt32(Value);

                    selectRouterSrcTimer.Start(); //will reset every time value set
                    selectRouterSrcTimer.Tag = true; //selectRouterSrcTimer is active
                }
                
                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;
            }

            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Acts only when an element becomes visible. It clears the selected knob, then binds knob
        /// slot 0 to the source select knob for RouterSourceCanvas and to nothing for any other
        /// element.
        /// </summary>
        protected void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool visible = Convert.ToBoolean(e.NewValue);
                if (visible)
                {
                    //Must reset the selected knob to the canvas knob
                    //on entry.
                    PageModel.MasterKnobControl = null;
                    FrameworkElement fwe = sender as FrameworkElement;
                    switch (fwe.Name)
                    {

                        case "RouterSourceCanvas":
                            PageModel.KnobControls[0] = this.RouterSource_Select_Knob;
                            break;

                        default:    //NULL
                            PageModel.KnobControls[0] = null;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Queues a message through UIUpdater that refreshes the router source name list.
        /// </summary>
        private void OnRouterSourcesListReady(object sender, EventArgs e)
        {
            try
            {
                UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateRouterSrcNameListMessage(this);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A new router source list changes the names the engineer source list shows, so this
        /// queues the same engineer list refresh, with id 16, as the name and list handlers below.
        /// </summary>
        private void OnNewRouterSourcesListReady(object sender, EventArgs e)
        {
            try
            {
                //We need new sources so refresh the master engineer source list.
                int SrcId = 16;

                UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, SrcId);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the destination items, then rechecks the master so it still points at an
        /// enabled destination.
        /// </summary>
        private void OnSourcesInputTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                RouterControlModel.Instance.UpdateRouterDestItems();
                ResetMasterRouterDestItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Runs for a name change on any router source, not only the master's, and queues an
        /// engineer source list refresh.
        /// </summary>
        private void OnSourcesRouterNameChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                //We need new sources so refresh the master engineer source list.
                int SrcId = 16;

                UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, SrcId);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes the chosen source's index and name to the master destination's source in one
        /// call. A null parameter or master throws and is logged.
        /// </summary>
        protected void ExecuteRouterSourceSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                NameIntDispItem rtrSrc = e.Parameter as NameIntDispItem;
                RouterControlModel.Instance.MasterRouterDestItem.RtrSource.setRouterSource(rtrSrc.IntValue, rtrSrc.Name);
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
            }
        }

        /// <summary>
        /// Single-destination keys change only the master, and only when it and its suite
        /// preference exist. The All keys go through SetAllProtectionLevel. The levels written are
        /// 0 for off, 2 for protected and 1 for on air, cast to short. Unknown keys do nothing.
        /// </summary>
        protected void ExecuteProtectionLevelSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                switch (e.Parameter as string)
                {
                    case "ProtOff":
                        if (RouterControlModel.Instance.MasterRouterDestItem != null && RouterControlModel.Instance.MasterRouterDestItem.RtrSuitePref != null)
                            RouterControlModel.Instance.MasterRouterDestItem.RtrSuitePref.ProtectionLevel.Property = (short)0;
                        break;

                    case "ProtOn":
                        if (RouterControlModel.Instance.MasterRouterDestItem != null && RouterControlModel.Instance.MasterRouterDestItem.RtrSuitePref != null)
                            RouterControlModel.Instance.MasterRouterDestItem.RtrSuitePref.ProtectionLevel.Property = (short)2;
                        break;

                    case "OnAir":
                        if (RouterControlModel.Instance.MasterRouterDestItem != null && RouterControlModel.Instance.MasterRouterDestItem.RtrSuitePref != null)
                            RouterControlModel.Instance.MasterRouterDestItem.RtrSuitePref.ProtectionLevel.Property = (short)1;
                        break;

                    case "AllProtOff":
                        SetAllProtectionLevel(0);
                        break;

                    case "AllProtOn":
                        SetAllProtectionLevel(2);
                        break;

                    case "AllOnAir":
                        SetAllProtectionLevel(1);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Selecting a destination clears IsKnobScrolled and copies its source name into
        /// MasterRouterSrcName, so the pending source name matches the new master.
        /// </summary>
        protected void ExecuteRouterDestinationSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                RouterControlModel.Instance.IsKnobScrolled = false;
                RouterControlModel.Instance.MasterRouterDestItem = e.Parameter as RouterControlModel.RouterDestItem;

                RouterControlModel.Instance.MasterRouterSrcName = RouterControlModel.Instance.MasterRouterDestItem.RouterSourceName;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles RMem on the destination passed in, which need not be the master.
        /// </summary>
        protected void ExecuteRMemEnableSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                RouterControlModel.RouterDestItem rmemItem = e.Parameter as RouterControlModel.RouterDestItem;
                if (Convert.ToBoolean(rmemItem.RtrSource.RMemEnable.Property))
                    rmemItem.RtrSource.RMemEnable.Property = false;
                else
                    rmemItem.RtrSource.RMemEnable.Property = true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion CommandHandler

        /// <summary>
        /// Brings the checked source button into view only when auto scroll is on. Other check
        /// boxes are ignored.
        /// </summary>
        protected void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box MMSCheckBox = sender as MMS_Check_Box;

                if (MMSCheckBox.Name == "RouterSourceButton")
                {
                    if (RouterControlModel.Instance.IsAutoScroll)
                    {
                        MMSCheckBox.BringIntoView();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Lock Button 
        /// 
        /// If,
        ///     IsChecked = true -> IsAutoScroll = true
        ///     IsChecked = false -> IsAutoScroll = false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecuteLock(object sender, RoutedEventArgs e)
        {
            // LockButton is set to the opposite of the sender's checked state, while IsAutoScroll
            // follows the sender.
            try
            {
                MMS_Check_Box MMSCheckBox = sender as MMS_Check_Box;

                if (MMSCheckBox.IsChecked == true)
                {
                    LockButton.IsChecked = false;
                    RouterControlModel.Instance.IsAutoScroll = true;
                }
                else
                {
                    LockButton.IsChecked = true;
                    RouterControlModel.Instance.IsAutoScroll = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shows the search keyboard with a localized header. ShowDialog blocks, and Keyboard_Enter
        /// applies the result.
        /// </summary>
        private void OnExecuteSearchSource(object sender, RoutedEventArgs e)
        {
            try
            {
                keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Router/RouterControl/SearchRouterSource").InnerText;
                keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Applies the knob-selected router source once the timer elapses.
        /// </summary>
        private void OnSelectRouterSrcTimerTick(object sender, EventArgs e)
        {
            // Stops the timer first so each knob selection fires once, clears the pending flag,
            // then writes the stored MasterRouterSrcName to the master destination's router name.
            try
            {
                selectRouterSrcTimer.Stop();
                selectRouterSrcTimer.Tag = false; //readyflagstate
                RouterControlModel.Instance.MasterRouterDestItem.RtrSource.RouterName.Property = RouterControlModel.Instance.MasterRouterSrcName;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Acts only when the changed name belongs to the master destination's source, matched by
        /// DID, and no knob selection is pending. It then clears IsKnobScrolled, takes the new name
        /// as MasterRouterSrcName and queues an engineer list refresh. While the timer is pending,
        /// a device echo is ignored so the knob's choice is not overwritten before it is written.
        /// </summary>
        private void OnRouterSrcNameChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                IProperty ip = sender as IProperty;

                if (RouterControlModel.Instance.MasterRouterDestItem != null)
                {
                    if (RouterControlModel.Instance.MasterRouterDestItem.RtrSource != null)
                    {
                        if (RouterControlModel.Instance.MasterRouterDestItem.RtrSource.RouterName.DID == ip.DID)
                        {
                            if ((bool)selectRouterSrcTimer.Tag == false)
                            {
                                RouterControlModel.Instance.IsKnobScrolled = false;
                                RouterControlModel.Instance.MasterRouterSrcName = ip.Property.ToString();
                                int SrcId = 16;
                                UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, SrcId);
                                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Private Methods

        /// <summary>
        /// 
        /// Description:
        /// Reset master router dest item, if the current one is invalid.
        /// 
        /// </summary>
        public void ResetMasterRouterDestItem()
        {
            // Scans destinations in order, noting the first enabled one and whether the current
            // master is present and still enabled. The master is replaced by the first enabled
            // destination when it is null, disabled, missing from the list, or has a null
            // RouterSourceName; with no enabled destination nothing changes. Example: the master
            // at position 0 becomes disabled and position 2 is the first enabled, so position 0
            // sets isMasterChanged, position 2 sets rtrItemTemp, the loop breaks, and position 2
            // becomes master.
            try
            {
                RouterControlModel.RouterDestItem rtrItemTemp = new RouterControlModel.RouterDestItem();
                bool isLastEnabled = false;
                bool isMasterEnabled = false;
                bool isMasterChanged = false;
                foreach (RouterControlModel.RouterDestItem dd in RouterControlModel.Instance.RouterDestItems)
                {
                    bool isEnable = Convert.ToBoolean(dd.RtrSource.IsEnabled.Property);
                    if (isEnable && !isLastEnabled)
                    {
                        rtrItemTemp = dd;
                        isLastEnabled = true;
                    }
                    // A null MasterRouterDestItem is treated as not found.
                    if (RouterControlModel.Instance.MasterRouterDestItem != null && RouterControlModel.Instance.MasterRouterDestItem.SwitcherSourceID == dd.SwitcherSourceID)
                    {
                        isMasterEnabled = true;
                        if (!isEnable)
                            isMasterChanged = true;
                    }
                    // Once the first enabled item and the master have both been seen, later items
                    // cannot change the outcome.
                    if (isLastEnabled & isMasterEnabled)
                    {
                        break;
                    }
                }
                if (isLastEnabled)
                {
                    // The middle clause reduces to isMasterChanged or a null RouterSourceName.
                    if (RouterControlModel.Instance.MasterRouterDestItem == null
                        || !(isMasterChanged == false && RouterControlModel.Instance.MasterRouterDestItem.RouterSourceName != null)
                        || (RouterControlModel.Instance.MasterRouterDestItem.RouterSourceName != null && !isMasterEnabled))
                    {
                        RouterControlModel.Instance.MasterRouterDestItem = rtrItemTemp;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Set the protection level for all enabled items on the router control page.
        /// </summary>
        /// <param name="protectionLevel"></param>
        private void SetAllProtectionLevel(int protectionLevel)
        {
            try
            {
                foreach (RouterControlModel.RouterDestItem item in RouterControlModel.Instance.RouterDestItems)
                {
                    // Only enabled destinations with a suite preference are changed. An exception
                    // on one item ends the loop and leaves the later items as they were.
                    if (Convert.ToBoolean(item.RtrSource.IsEnabled.Property) && item.RtrSuitePref != null)
                        item.RtrSuitePref.ProtectionLevel.Property = (short)protectionLevel;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion Private Methods

        #region IPage Methods

        /// <summary>
        /// Detaches every handler the constructor or Resubscribe attached. It then saves the master
        /// in RouterDestinationItemTemp and clears the model's copy before the reset calls and base
        /// cleanup.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                //Remove all router name property handlers
                foreach (DeviceProperty dp in dpRouterSrcName)
                    dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnRouterSrcNameChanged);
                foreach (DeviceProperty dp in dpRouterSrcName)
                    dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSourcesRouterNameChanged);
                // Emptying the list lets Resubscribe add the same properties again without
                // duplicates.
                dpRouterSrcName.Clear();

                //Clean up of Subscriptions
                UnsubscribeFromEngSrcList();
                UnsubscribeToRouterSourceEnabledProperty();
                UnsubscribeToRouterNameList();
                UnsubscribeToNewRouterNameList();

                RouterDestinationItemTemp = RouterControlModel.Instance.MasterRouterDestItem;
                RouterControlModel.Instance.MasterRouterDestItem = null;

                //Call to clean the state of our engineer source list before we navigate away.
                ResetEngSetupState();

                //Call to clean the state of our RouterSuitePref property before we navigate away.
                ResetRouterSuitePrefState();

                //Call to clean the state of our RouterSource property before we navigate away.
                ResetRouterSourceState();

                base.CleanUpResources();
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
            }
        }

        /// <summary>
        /// Reverses CleanUpResources. Base subscriptions come first, then the per-source name
        /// handlers and list subscriptions. The saved master is restored before the destination
        /// items are rebuilt and ResetMasterRouterDestItem checks it is still enabled.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();

                // Rebuilt from the current frame, so sources added while the page was away are
                // hooked too.
                for (int i = 0; i < SystemResources.Frame.RtrSource.Count; i++)
                {
                    DeviceProperty dp = SystemResources.Frame.RtrSource[i].RouterName as DeviceProperty;
                    dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnRouterSrcNameChanged);
                    dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSourcesRouterNameChanged);
                    dpRouterSrcName.Add(dp);
                }

                SubscribeToEngSrcList();
                SubscribeToRouterSourceEnabledProperty();
                SubscribeToRouterNameList();
                SubscribeToNewRouterNameList();

                RouterControlModel.Instance.MasterRouterDestItem = RouterDestinationItemTemp;
                RouterControlModel.Instance.UpdateRouterDestItems();
                ResetMasterRouterDestItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion IPage Methods

        #region Subscription Methods
        /// <summary>
        /// The list subscription is opened before the ready handler is registered.
        /// </summary>
        private void SubscribeToEngSrcList()
        {
            // Subscribe to our master list of engineeringsources
            // When modified, a notification will trigger our function to load them.
            SystemResources.Frame.ListCollection.EngSourceList.Subscribe();
            engListReadyHandler = new EventHandler(this.OnEngSourceListReady);
            SubscribeToEngineeringSources(engListReadyHandler);
        }

        private void SubscribeToRouterNameList()
        {
            // Subscribe to our master list of router names
            // When modified, a notification will trigger our function to load them.
            SystemResources.Frame.ListCollection.RouterSources.Subscribe();
            // This field is shared with SubscribeToNewRouterNameList and holds a single delegate.
            // The unsubscribe methods pass an equal delegate of their own.
            routerSourcesListReadyHandler = new EventHandler(this.OnRouterSourcesListReady);
            SubscribeToRouterSources(routerSourcesListReadyHandler);
        }

        /// <summary>
        /// Removing from the field clears it, while the unsubscribe call passes a new, equal
        /// delegate rather than the field.
        /// </summary>
        private void UnsubscribeToRouterNameList()
        {
            routerSourcesListReadyHandler -= new EventHandler(this.OnRouterSourcesListReady);
            UnsubscribeFromRouterSources(new EventHandler(this.OnRouterSourcesListReady));  // remove/close the event binding to device/local list subscription.
            SystemResources.Frame.ListCollection.RouterSources.Unsubscribe();
        }

        /// <summary>
        /// Registers two handlers on the new router source list, so its readiness refreshes both
        /// the router name list and the engineer source list.
        /// </summary>
        private void SubscribeToNewRouterNameList()
        {
            // Subscribe to our master list of router names
            // When modified, a notification will trigger our function to load them.
            SystemResources.Frame.ListCollection.NewRouterSources.Subscribe();
            routerSourcesListReadyHandler = new EventHandler(this.OnRouterSourcesListReady);
            SubscribeToNewRouterSources(routerSourcesListReadyHandler);
            SubscribeToNewRouterSources(new EventHandler(this.OnNewRouterSourcesListReady));
        }

        private void UnsubscribeToNewRouterNameList()
        {
            routerSourcesListReadyHandler -= new EventHandler(this.OnRouterSourcesListReady);
            UnsubscribeFromNewRouterSources(new EventHandler(this.OnRouterSourcesListReady));  // remove/close the event binding to device/local list subscription.
            UnsubscribeFromNewRouterSources(new EventHandler(this.OnNewRouterSourcesListReady));
            SystemResources.Frame.ListCollection.NewRouterSources.Unsubscribe();
        }

        /// <summary>
        /// Here the stored delegate is passed to unsubscribe before the field is cleared, the
        /// reverse of the router name methods.
        /// </summary>
        private void UnsubscribeFromEngSrcList()
        {
            UnsubscribeFromEngineeringSources(engListReadyHandler);  // remove/close the event binding to device/local list subscription.
            engListReadyHandler -= new EventHandler(this.OnEngSourceListReady);
            SystemResources.Frame.ListCollection.EngSourceList.Unsubscribe();
        }

        /// <summary>
        /// Any change to a source's enabled flag triggers ResetMasterRouterDestItem, keeping the
        /// master on an enabled destination.
        /// </summary>
        private void SubscribeToRouterSourceEnabledProperty()
        {
            foreach (RouterSource rtrSource in SystemResources.Frame.RtrSource)
            {
                (rtrSource.IsEnabled as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnRouterControlPropertyChanged);
            }
        }

        private void UnsubscribeToRouterSourceEnabledProperty()
        {
            foreach (RouterSource rtrSource in SystemResources.Frame.RtrSource)
            {
                (rtrSource.IsEnabled as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnRouterControlPropertyChanged);
            }
        }

        /// <summary>
        /// Ignores which property changed; the master is rechecked on every notification.
        /// </summary>
        private void OnRouterControlPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ResetMasterRouterDestItem();
        }

        /// <summary>
        /// Uses the same id 16 as the other engineer list refresh paths.
        /// </summary>
        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            int DID = 16;

            // Must notify the UIUpdater that we want the UI thread to do the updating.
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, DID);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        #endregion Subscription Methods
    }
}
