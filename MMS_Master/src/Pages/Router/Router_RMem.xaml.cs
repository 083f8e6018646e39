/*
 * Runs the router memory (RMEM) page. It keeps its working state on the shared RouterRMemModel
 * singleton and listens to four feeds: the RMEM name list, the engineering source list, the new
 * router sources list, and each router source's IsEnabled property. When a feed changes, it
 * refreshes model lists, re-picks the master destination, or queues a UI update message. XAML
 * routed commands pick the destination, RMem enable, mode, bank and register. Picking a register
 * sends its number, as two big-endian bytes, to the router suite device as a recall or learn
 * event. CleanUpResources removes the constructor's subscriptions and Resubscribe restores them,
 * so the two calls are meant to alternate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Devices;

namespace MMS_Master.Pages.Router
{
    /// <summary>
    /// Interaction logic for Router_RMem.xaml.
    /// </summary>
    public partial class Router_RMem : PageBase
    {
        #region Fields

        /// <summary>
        /// Replaced by direct assignment in SubscribeToEngSrcList on every subscribe, unlike the
        /// two handler fields below, which are combined with +=.
        /// </summary>
        private EventHandler engListReadyHandler;
        /// <summary>
        /// Built with += when subscribing and reduced with -= in cleanup. Calling Resubscribe twice
        /// with no CleanUpResources in between would leave OnRouterSourcesListReady in this
        /// delegate twice.
        /// </summary>
        private EventHandler routerSourcesListReadyHandler;
        /// <summary>
        /// Follows the same += / -= pairing as routerSourcesListReadyHandler, across the
        /// constructor, Resubscribe and CleanUpResources.
        /// </summary>
        private EventHandler rmemNameListReadyHandler;
        /// <summary>
        /// One keyboard instance serves both name and comment editing. Its Tag carries the
        /// destination number and its DataContext carries "Name" or "Comment", which Keyboard_Enter
        /// switches on.
        /// </summary>
        private SWR_Keyboard_Input keyboard;
        /// <summary>
        /// Builds the UI update messages that the list-ready handlers place on the UIUpdater queue.
        /// </summary>
        private RouterRMEMUpdateUIMessageFactory uiUpdateMessageFactory = new RouterRMEMUpdateUIMessageFactory();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Router_RMem"/> class.
        /// </summary>
        public Router_RMem()
        {
            // Every step sits in one try block, so a failure partway leaves the page with only the
            // steps done before it; the exception is logged and not rethrown.
            try
            {
                InitializeComponent();

                // The model is a singleton shared beyond this page instance, which is why the bank
                // and register selection are reset further down.
                PageModel = RouterRMemModel.Instance;

                // The name list is subscribed first, and then the handler is attached to the
                // delegate field that SubscribeToRMEMNames registers.
                SystemResources.Frame.RMEMNameList.Subscribe();
                rmemNameListReadyHandler += OnRMEMNameListReady;
                SubscribeToRMEMNames(rmemNameListReadyHandler);

                // Each helper here has a matching unsubscribe call in CleanUpResources and a
                // matching resubscribe call in Resubscribe.
                SubscribeToEngSrcList();
                SubscribeToRouterSourceEnabledProperty();
                SubscribeToNewRouterNameList();

                // get the selected 'Router Destination' from RouterRMemModel.Instance collection
                foreach (RouterRMemModel.RouterDestItem item in RouterRMemModel.Instance.RouterDestItems)
                {
                    // Picks the first destination whose router source is enabled. If none is
                    // enabled, MasterRouterDestItem keeps whatever value the singleton already
                    // held.
                    if (Convert.ToBoolean(item.RtrSource.IsEnabled.Property) == true)
                    {
                        RouterRMemModel.Instance.MasterRouterDestItem = item;  // make the routerDest item selected when page loads
                        break;
                    }
                }

                // Bank 0 and register -1 mean that no register is selected. ExecuteModeSelect
                // checks for a value of 0 or more before re-sending a recall.
                RouterRMemModel.Instance.CurrentBankNumber = 0;
                RouterRMemModel.Instance.SelectedRegisterNumber = -1;
                // Rebuilds the register items for bank 0 after the reset, so the list matches the
                // new bank.
                RouterRMemModel.Instance.UpdateRegisterItems();

                /* initialize keyboard object for name change */
                keyboard = new SWR_Keyboard_Input();
                // Only Cancel is wired once. Enter is attached each time the keyboard opens and
                // detached in Keyboard_Enter, so each edit runs a single Enter handler.
                keyboard.Cancel += Keyboard_Cancel;
                // Sets the main window as the keyboard's owner before it is ever shown.
                keyboard.Owner = Application.Current.MainWindow;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the execute router destination select command..
        /// </summary>
        public static RoutedCommand RouterDestinationSelect = new RoutedCommand("RouterDestinationSelect", typeof(Router_RMem));

        /// <summary>
        /// Gets or sets the execute rmem enable select command..
        /// </summary>
        public static RoutedCommand RMemEnableSelect = new RoutedCommand("RMemEnableSelect", typeof(Router_RMem));

        /// <summary>
        /// Gets or sets the execute mode select command..
        /// </summary>
        public static RoutedCommand ModeSelect = new RoutedCommand("ModeSelect", typeof(Router_RMem));

        /// <summary>
        /// Gets or sets the execute bank select command.
        /// </summary>
        public static RoutedCommand BankSelect = new RoutedCommand("BankSelect", typeof(Router_RMem));

        /// <summary>
        /// Gets or sets the execute register select command..
        /// </summary>
        public static RoutedCommand RegisterSelect = new RoutedCommand("RegisterSelect", typeof(Router_RMem));

        #endregion Properties

        #region Methods

        /// <summary>
        /// Runs when the RMEM name list reports ready. Names may have changed, so the register
        /// items are rebuilt from the model.
        /// </summary>
        private void OnRMEMNameListReady(object sender, EventArgs e)
        {
            try
            {
                RouterRMemModel.Instance.UpdateRegisterItems();
                // Reassigns the current bank to itself so that the model's CurrentBankNumber
                // setter runs again.
                RouterRMemModel.Instance.CurrentBankNumber = RouterRMemModel.Instance.CurrentBankNumber; // force list to update
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the destination items first, then revalidates the master choice. The order
        /// matters because ResetMasterRouterDestItem walks the rebuilt RouterDestItems.
        /// </summary>
        private void OnSourcesInputTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                RouterRMemModel.Instance.UpdateRouterDestItems();
                ResetMasterRouterDestItem();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region Keyboard Input

        private void Keyboard_Enter(object sender, object value)
        {
            try
            {
                // The Tag was set to an int by the mouse-down handler that opened the keyboard,
                // and it is converted here to the unsigned destination index.
                uint destination = Convert.ToUInt32(keyboard.Tag);
                switch (keyboard.DataContext as string)
                {
                    case "Name":
                        string RMEM_Name = value.ToString();
                        // An empty name becomes "R" plus the destination padded to two digits. For
                        // example, destination 7 gives "R07" and destination 123 gives "R123".
                        if (RMEM_Name == String.Empty)
                        {
                            RMEM_Name = String.Format("R{0:00}", destination);
                        }
                        SystemResources.Frame.RMEMNameList.SetName(destination, RMEM_Name);
                        break;

                    case "Comment":
                        SystemResources.Frame.RMEMNameList.SetComment(destination, value.ToString());
                        break;
                }
                // Removes this handler so the next opening's += leaves exactly one Enter
                // subscriber, then hides the keyboard.
                keyboard.Enter -= Keyboard_Enter;
                keyboard.Visibility = Visibility.Hidden;
            }
            catch(Exception e)
            {
                // Hides the keyboard even when writing the name or comment fails.
                LogNut.LogManager.LogException(e);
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
                LogNut.LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Hidden;
            }
		}
        
        #endregion Keyboard Input

        #region Event Handlers

        // Mouse Downs

        /// <summary>
        /// Executes the router destination select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteRouterDestinationSelect(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // The cast uses `as`, so a command parameter of any other type sets the master
                // destination to null.
                RouterRMemModel.Instance.MasterRouterDestItem = e.Parameter as RouterRMemModel.RouterDestItem;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executes the R mem enable select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteRMemEnableSelect(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // A parameter that is not a RouterDestItem makes RouterSourceDest null. The
                // property access below then throws, and the catch only logs it.
                RouterRMemModel.RouterDestItem RouterSourceDest = e.Parameter as RouterRMemModel.RouterDestItem;

                // don't need to check box here because it was automatically checked by using the checkbox to change Mem Enable value!!

                if (Convert.ToBoolean(RouterSourceDest.RtrSource.RMemEnable.Property) == true)
                    RouterSourceDest.RtrSource.RMemEnable.Property = false;
                else
                    RouterSourceDest.RtrSource.RMemEnable.Property = true;

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executes the mode select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteModeSelect(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // A parameter that is not one of the three strings, or is not a string at all,
                // matches no case and changes nothing.
                string Mode = e.Parameter as string;

                switch (Mode)
                {
                    case "Preview":
                        // Preview toggles the suite's PreviewRegister property and then forces the
                        // model into AutoRecall, whichever way the toggle went.
                        if (Convert.ToBoolean(SystemResources.Frame.RtrSuite.PreviewRegister.Property) == true)
                            SystemResources.Frame.RtrSuite.PreviewRegister.Property = false;
                        else
                        {
                            // Only the switch into preview re-sends the selected register, so the
                            // preview shows the register already chosen.
                            SystemResources.Frame.RtrSuite.PreviewRegister.Property = true;

                            // Need to recall currently selected register if switching from other mode into preview
                            if (RouterRMemModel.Instance.SelectedRegisterNumber >= 0)
                            {
                                // Example on a little-endian machine: register 5 gives the bytes
                                // {0x05, 0x00}. After the swap they are {0x00, 0x05}, the high
                                // byte first.
                                byte[] data = BitConverter.GetBytes((Int16)RouterRMemModel.Instance.SelectedRegisterNumber);
                                SwapByteOrder(ref data, 0, 1);
                                // Sends the two-byte payload as an auto-recall event to the router
                                // suite device, addressed by its DID.
                                CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.RouterRMEMAutoRecallRegister, ((Devices.CplParameters.DeviceBase)SystemResources.Frame.RtrSuite).DID, data, (short)2);
                            }
                        }

                        RouterRMemModel.Instance.CurrentRMemMode = RMemMode.AutoRecall;
                        break;

                    case "AutoRecall":
                        // Toggles only the device's AutoRecall property; the model's
                        // CurrentRMemMode is left unchanged.
                        if (Convert.ToBoolean(SystemResources.Frame.RtrSuite.AutoRecall.Property) == true)
                            SystemResources.Frame.RtrSuite.AutoRecall.Property = false;
                        else
                            SystemResources.Frame.RtrSuite.AutoRecall.Property = true;
                        break;

                    case "Learn":
                        // Learn toggles the model between Learn and AutoRecall using IsLearn.
                        // Nothing is sent to the device until a register is picked.
                        if (RouterRMemModel.Instance.IsLearn)
                            RouterRMemModel.Instance.CurrentRMemMode = RMemMode.AutoRecall;
                        else
                            RouterRMemModel.Instance.CurrentRMemMode = RMemMode.Learn;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executes the bank select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteBankSelect(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // Unboxes the parameter directly, so anything other than a boxed int throws
                // InvalidCastException, which is logged. SelectedRegisterNumber is not reset when
                // the bank changes.
                int Bank = (int)e.Parameter;
                RouterRMemModel.Instance.CurrentBankNumber = Bank;
                // Runs after the bank is stored, so the rebuilt items belong to the new bank.
                RouterRMemModel.Instance.UpdateRegisterItems();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executes the register select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteRegisterSelect(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                RouterRMemModel.RegisterItem Item = e.Parameter as RouterRMemModel.RegisterItem;

                // The number is stored before anything is sent, so a later switch into Preview can
                // recall it again.
                RouterRMemModel.Instance.SelectedRegisterNumber = Item.RegisterNumber;

                // The register number is narrowed to 16 bits and reordered to high byte first, as
                // in the preview recall path.
                byte[] data = BitConverter.GetBytes((Int16)Item.RegisterNumber);
                SwapByteOrder(ref data, 0, 1);
                // AutoRecall sends a recall. Learn sends a learn and then drops back to
                // AutoRecall, so each learn covers one register. Any other mode sends nothing.
                switch (RouterRMemModel.Instance.CurrentRMemMode)
                {
                    case RMemMode.AutoRecall:
                        CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.RouterRMEMAutoRecallRegister, ((Devices.CplParameters.DeviceBase)SystemResources.Frame.RtrSuite).DID, data, (short)2);
                        break;

                    case RMemMode.Learn:
                        CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.RouterRMEMLearnRegister, ((Devices.CplParameters.DeviceBase)SystemResources.Frame.RtrSuite).DID, data, (short)2);
                        RouterRMemModel.Instance.CurrentRMemMode = RMemMode.AutoRecall;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when [execute enable all].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnExecuteEnableAll(object sender, RoutedEventArgs e)
        {
            try
            {
                CustomControls.MMS_Check_Box SendingCheckBox = sender as CustomControls.MMS_Check_Box;
                // Writes the inverse of the box's current state: a checked box sends false. An
                // indeterminate box (null IsChecked) falls into the else branch and sends true.
                if (SendingCheckBox.IsChecked == true)
                    SystemResources.Frame.RtrSuite.EnableAllSources.Property = false;   // disable all clicked
                else
                    SystemResources.Frame.RtrSuite.EnableAllSources.Property = true;    // enable all clicked
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when [name text box mouse down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnNameTextBoxMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                TextBox clickedBox = sender as TextBox;
                string name = clickedBox.Text;
                // The text box's Tag holds the destination index. Passing it through the
                // keyboard's Tag lets Keyboard_Enter know which entry to update.
                int destination = Convert.ToInt32(clickedBox.Tag);
                // The prompt is read from the localization document by path, so a missing node
                // throws and is logged before the keyboard opens.
                keyboard.HeaderMsg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Router/RouterRMem/EnterRMEMName").InnerText;
                keyboard.Input = name;
                keyboard.Tag = destination;
                keyboard.DataContext = "Name";
                // Attached just before showing and removed by Keyboard_Enter, which keeps one
                // handler per opening.
                keyboard.Enter += Keyboard_Enter;
                keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when [comment text box mouse down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnCommentTextBoxMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                TextBox clickedBox = sender as TextBox;
                string comment = clickedBox.Text;
                // Uses the same Tag convention as the name box; only the header text and the
                // "Comment" DataContext differ.
                int destination = Convert.ToInt32(clickedBox.Tag);
                keyboard.HeaderMsg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Router/RouterRMem/EnterRMEMComment").InnerText;
                keyboard.Input = comment;
                keyboard.Tag = destination;
                keyboard.DataContext = "Comment";
                // Keyboard_Enter routes this opening to SetComment because DataContext is
                // "Comment"; an empty comment is stored as is, with no default.
                keyboard.Enter += Keyboard_Enter;
                keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// The short value is passed reversed LSB to MSB, so the byte order needs to be fixed in the array.
        /// </summary>
        /// <param name="data">Byte Array</param>
        /// <param name="startPosition">Starting Position</param>
        /// <param name="endPosition">Ending Position</param>
        private void SwapByteOrder(ref byte[] data, int startPosition, int endPosition)
        {
            // Reverses the bytes from startPosition to endPosition inclusive by swapping pairs
            // inward. The do-while always performs the first swap, so equal positions swap an
            // element with itself.
            try
            {
                int StartingIndex = startPosition;
                int EndingIndex = endPosition;
                do
                {
                    // With (0, 1) the loop makes one swap, then the indices become 1 and 0 and the
                    // loop ends. An index outside the array throws, is logged, and leaves the
                    // array partly swapped.
                    byte Temp = data[StartingIndex];
                    data[StartingIndex] = data[EndingIndex];
                    data[EndingIndex] = Temp;
                    StartingIndex++;
                    EndingIndex--;
                } while (StartingIndex < EndingIndex);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the master router destination to the first enabled router source if the originally selected Router Dest was disabled
        /// </summary>
        public void ResetMasterRouterDestItem()
        {
            // Makes one pass over RouterDestItems. It records the first enabled item, whether the
            // current master's SwitcherSourceID is present, and whether that matching item is
            // disabled.
            try
            {
                // Init Variables
                RouterRMemModel.RouterDestItem firstEnabledRouterDest = new RouterRMemModel.RouterDestItem();
                // firstEnabledRouterDest is only assigned to the model when masterSourceFound is
                // true, so its placeholder value never reaches the master.
                bool masterSourceFound = false;
                bool sourceMatchFound = false;
                bool selectedRouterSourceDisabled = false;

                foreach (RouterRMemModel.RouterDestItem item in RouterRMemModel.Instance.RouterDestItems)
                {
                    bool enabled = Convert.ToBoolean(item.RtrSource.IsEnabled.Property);
                    if (enabled && !masterSourceFound)
                    {
                        firstEnabledRouterDest = item;
                        masterSourceFound = true;
                    }

                    // Matches by SwitcherSourceID rather than by reference, so a master held from
                    // before a list rebuild still finds its new item.
                    if (RouterRMemModel.Instance.MasterRouterDestItem != null && RouterRMemModel.Instance.MasterRouterDestItem.SwitcherSourceID == item.SwitcherSourceID)
                    {
                        sourceMatchFound = true;

                        if (!enabled)
                            selectedRouterSourceDisabled = true;
                    }

                    // Stops early once both facts are known; otherwise the whole list is walked.
                    if (masterSourceFound && sourceMatchFound)
                     break;
                }

                /* reset master source to first enabled source, in several scenarios: 
                 * 1 - source source DID where master has been switched or deleteds 
                 * 2 - selected source is disabled   */
                if (masterSourceFound && 
                        ( RouterRMemModel.Instance.MasterRouterDestItem == null || selectedRouterSourceDisabled || RouterRMemModel.Instance.MasterRouterDestItem.RouterSourceName == null || 
                        (RouterRMemModel.Instance.MasterRouterDestItem.RouterSourceName != null && sourceMatchFound == false)))
                {
                    // Replaces the master only when an enabled item exists and the master is null,
                    // disabled, unnamed, or absent from the list. Example: the master has ID 3 and
                    // the items are 1 (disabled), 2 (enabled), 3 (disabled); item 2 becomes
                    // master. With no item enabled, the master is left as it is.
                    RouterRMemModel.Instance.MasterRouterDestItem = firstEnabledRouterDest;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Cleans the up resources.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // The UI preference states are reset before any feeds are unsubscribed.
                ResetEngSetupState();           // UI Prefs
                ResetRouterSuitePrefState();    // UI Prefs
                ResetRouterSourceState();       // UI Prefs
                ResetRouterSuiteState();        // UI Prefs

                // Undoes the constructor's name-list steps in reverse order: the handler is
                // detached, then removed from the field, then the list is unsubscribed.
                UnsubscribeFromRMEMNames(rmemNameListReadyHandler);
                rmemNameListReadyHandler -= OnRMEMNameListReady;
                SystemResources.Frame.RMEMNameList.Unsubscribe();
                
                UnsubscribeFromEngSrcList();
                UnsubscribeToRouterSourceEnabledProperty();
                UnsubscribeToNewRouterNameList();

                // The base cleanup runs last, after every subscription this page made has been
                // removed.
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resusbscribes the observables
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Repeats the constructor's subscriptions but does not reset the bank or the
                // selected register, so the earlier selection survives.
                SystemResources.Frame.RMEMNameList.Subscribe(); 
                rmemNameListReadyHandler += OnRMEMNameListReady;
                SubscribeToRMEMNames(rmemNameListReadyHandler);

                // Need to re-sub to RouterSuite UI Prefs List
                base.Resubscribe();

                SubscribeToEngSrcList();
                SubscribeToRouterSourceEnabledProperty();
                SubscribeToNewRouterNameList();

                // Sources may have changed while the page was unsubscribed, so the destinations
                // are rebuilt and the master is rechecked.
                RouterRMemModel.Instance.UpdateRouterDestItems();
                ResetMasterRouterDestItem();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void SubscribeToEngSrcList()
        {
            // Setup the engineering sources lists                       
            SystemResources.Frame.ListCollection.EngSourceList.Subscribe();
            // Assigns a new delegate, replacing any earlier value, before handing it to
            // SubscribeToEngineeringSources.
            engListReadyHandler = new EventHandler(OnEngSourceListReady);
            SubscribeToEngineeringSources(engListReadyHandler);
        }

        private void UnsubscribeFromEngSrcList()
        {
            UnsubscribeFromEngineeringSources(engListReadyHandler);
            // After the unsubscribe, removing the only target leaves the field null until the next
            // subscribe.
            engListReadyHandler -= OnEngSourceListReady;
            SystemResources.Frame.ListCollection.EngSourceList.Unsubscribe();
        }

        private void SubscribeToRouterSourceEnabledProperty()
        {
            // Enabling or disabling any router source triggers ResetMasterRouterDestItem through
            // OnRouterControlPropertyChanged.
            foreach (Devices.RouterSource rtrSrce in SystemResources.Frame.RtrSource)
            {
                (rtrSrce.IsEnabled as INotifyPropertyChanged).PropertyChanged += OnRouterControlPropertyChanged;
            }
        }

        private void UnsubscribeToRouterSourceEnabledProperty()
        {
            // Detaches the handler from each source in SystemResources.Frame.RtrSource as that
            // collection stands at cleanup time.
            foreach (Devices.RouterSource rtrSrce in SystemResources.Frame.RtrSource)
            {
                (rtrSrce.IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnRouterControlPropertyChanged;
            }
        }

        private void SubscribeToNewRouterNameList()
        {
            SystemResources.Frame.ListCollection.NewRouterSources.Subscribe();
            // The handler is combined into the field and then registered through
            // SubscribeToNewRouterSources.
            routerSourcesListReadyHandler += OnRouterSourcesListReady;
            SubscribeToNewRouterSources(routerSourcesListReadyHandler);
        }

        private void UnsubscribeToNewRouterNameList()
        {
            UnsubscribeFromNewRouterSources(routerSourcesListReadyHandler);
            routerSourcesListReadyHandler -= OnRouterSourcesListReady;
            SystemResources.Frame.ListCollection.NewRouterSources.Unsubscribe();
        }

        private void OnRouterControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any property change raised by an IsEnabled object, without checking the
            // property name.
            ResetMasterRouterDestItem();
        }

        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            // The refresh is queued on UIUpdater as a message built by the factory; this handler
            // does not update controls directly.
            int UIObjectID = 16;
            UIShared.UIUpdate.UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, UIObjectID);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(msg);
        }

        private void OnRouterSourcesListReady(object sender, EventArgs e)
        {
            int UIObjectID = 16;
            // Builds the same engineering-source-list message with the same object ID as
            // OnEngSourceListReady, so readiness of either list leads to the same kind of update.
            UIShared.UIUpdate.UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, UIObjectID);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(msg);
        }

        #endregion Methods
    }
}
