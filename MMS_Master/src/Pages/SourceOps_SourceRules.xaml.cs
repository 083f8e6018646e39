/*
 * Drives a WPF page where the operator picks which ME source-rule sets are being edited, filters
 * and scrolls a source list, and changes keyer values, hold flags and stored favourites. The
 * shared selection state lives in the SourceRulesController singleton. Loading runs in two halves:
 * a worker thread subscribes to the logical source list, while the dispatcher thread subscribes to
 * source rules and ME enable flags, builds the keyboard and keypad dialogs and restores the master
 * ME from Delegation_Model. Cleanup reverses those subscriptions on another worker thread. The
 * selection handlers keep AssignedSourceRules and AssignedSourceRulesHold in step by index through
 * the parallel Sources and SourcesRulesHold lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;
using LogNut;
using MMS_Master.CustomControls;
using SwitcherMenuShared.Utility;
using Devices;
using Devices.CplList;
using Devices.CplParameters;
using SwitcherMenuShared.Threading;
using Parameter_Group;
using MMS_Master.Localization;
using UIShared.UIUpdate;


namespace MMS_Master.Pages
{
    /// <summary>
    /// Interaction logic for SourceOps_SourceRules.xaml
    /// </summary>
    public partial class SourceOps_SourceRules : PageBase
    {
        /// <summary>
        /// Numeric keypad dialog, rebuilt by each ForegroundLoad. The keypad handlers also reassign
        /// it to the dialog that raised the event, and its Tag carries the IProperty that a knob
        /// edit writes to.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Text dialog for naming stored favourites. The ExecuteStoreFav handlers put the target
        /// KeyerIndex in its Tag, and Keyboard_Enter reads it back.
        /// </summary>
        private SWR_Keyboard_Input _keyboard;

        /// <summary>
        /// Delegate attached to the logical source list's ListReady event. It is kept in a field so
        /// UnsubscribeFromLogicalSrcList can detach exactly the same delegate.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        /// <summary>
        /// Localized suffix with a leading space, appended to each store-favourite header. It is
        /// looked up once per page instance, when the fields initialize.
        /// </summary>
        string _inputLimitMsg = " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Limitto6Char").InnerText;
        /// <summary>
        /// Knob whose keypad session is active. The keypad trim and stop handlers attach and detach
        /// the live-update handler on it, so OnExecuteKnobValueEnter must set it first.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;

        /// <summary>
        /// Builds the ME update message that OnUpdateME puts on the shared UI update queue.
        /// </summary>
        SourceRulesUpdateUIMessageFactory _uiUpdateMessageFactory = new SourceRulesUpdateUIMessageFactory();

        /// <summary>
        /// Static routed commands, shared by every instance of the page. Each has an Execute
        /// handler with the matching name in this class.
        /// </summary>
        public static RoutedCommand SelectMEToggle = new RoutedCommand("SelectMEToggle", typeof(SourceOps_SourceRules));

        /// <summary>
        /// Keyer option commands 1 to 8 carry the chosen value as the command parameter and map
        /// onto KeyerIndex.Key1 to Key8.
        /// </summary>
        public static RoutedCommand Keyer1OptionClicked = new RoutedCommand("Keyer1OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer2OptionClicked = new RoutedCommand("Keyer2OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer3OptionClicked = new RoutedCommand("Keyer3OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer4OptionClicked = new RoutedCommand("Keyer4OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer5OptionClicked = new RoutedCommand("Keyer5OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer6OptionClicked = new RoutedCommand("Keyer6OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer7OptionClicked = new RoutedCommand("Keyer7OptionClicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Keyer8OptionClicked = new RoutedCommand("Keyer8OptionClicked", typeof(SourceOps_SourceRules));
        /// <summary>
        /// Favourite commands 1 to 6 apply a stored pattern. The StoreFav commands open the naming
        /// keyboard for the same slot.
        /// </summary>
        public static RoutedCommand Fav1Clicked = new RoutedCommand("Fav1Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Fav2Clicked = new RoutedCommand("Fav2Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Fav3Clicked = new RoutedCommand("Fav3Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Fav4Clicked = new RoutedCommand("Fav4Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Fav5Clicked = new RoutedCommand("Fav5Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand Fav6Clicked = new RoutedCommand("Fav6Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand StoreFav1Clicked = new RoutedCommand("StoreFav1Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand StoreFav2Clicked = new RoutedCommand("StoreFav2Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand StoreFav3Clicked = new RoutedCommand("StoreFav3Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand StoreFav4Clicked = new RoutedCommand("StoreFav4Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand StoreFav5Clicked = new RoutedCommand("StoreFav5Clicked", typeof(SourceOps_SourceRules));
        public static RoutedCommand StoreFav6Clicked = new RoutedCommand("StoreFav6Clicked", typeof(SourceOps_SourceRules));

        /// <summary>
        /// Check box and selection commands. Their handlers read the state from the check box that
        /// raised them.
        /// </summary>
        public static RoutedCommand SetRulesHold = new RoutedCommand("SetRulesHold", typeof(SourceOps_SourceRules));
        public static RoutedCommand SetAllSources = new RoutedCommand("SetAllSources", typeof(SourceOps_SourceRules));
        public static RoutedCommand SelectAllMEs = new RoutedCommand("SelectAllMEs", typeof(SourceOps_SourceRules));
        public static RoutedCommand SelectSourceType = new RoutedCommand("SelectSourceType", typeof(SourceOps_SourceRules));

        /// <summary>
        /// Collection view named FilterViewSource, looked up in OnLoaded; TryFindResource yields
        /// null when the resource is absent. The filter-mode refresh and scroll handlers read it.
        /// </summary>
        public CollectionViewSource ViewSource;

        public SourceOps_SourceRules()
        {
            // Any failure during construction is logged and swallowed. The page can therefore
            // exist with later steps skipped, for example without PageModel set.
            try
            {
                Tracer.DebugVerbose(
                    GetType().FullName + "." + MethodBase.GetCurrentMethod().Name,
                    " Constructing Menu Page... " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);

                this.InitializeComponent();
                InitializeInput();
                // The page uses the singleton controller as its model, so selection state outlives
                // a single page instance. Slot 0 of the model's knob list is bound to the scroll
                // knob.
                PageModel = SourceRulesController.Instance;
                PageModel.KnobControls[0] = SourceScroll_Knob;

                Tracer.DebugVerbose(
                    GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " Done!");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            Tracer.DebugVerbose(
                        GetType().FullName + "." + MethodBase.GetCurrentMethod().Name,
                        " MENU PAGE ACTIVATION... " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
            // Resolved before Resubscribe, so the filter and scroll handlers can reach the view
            // once loading finishes.
            ViewSource = (CollectionViewSource)TryFindResource("FilterViewSource");
            Resubscribe();
            Tracer.DebugVerbose(
                GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " Done!");
        }

        public override void CleanUpResources()
        {
            // Cleanup runs on a worker thread, so this returns before unsubscription and the base
            // cleanup have finished.
            BackgroundCleanup();
        }

        public override void Resubscribe()
        {
            Tracer.DebugVerbose(
                GetType().FullName + "." + MethodBase.GetCurrentMethod().Name,
                " " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
            // The background half starts first on its own thread, then the foreground half runs or
            // is queued on the dispatcher. The two may overlap, so neither can rely on the other
            // having finished.
            BackgroundLoad();
            ForegroundLoad(null, null);
            Tracer.DebugVerbose(
                GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " Done!");
        }

        /// <summary>
        /// Signature matching ForegroundLoad, so the method can queue itself through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        delegate void ForegroundLoadCallBack(object sender, EventArgs e);

        public void ForegroundLoad(object sender, EventArgs e)
        {
            // When called off the UI thread, the method re-queues itself at normal priority and
            // returns at once. The real work only runs on the dispatcher thread.
            if (this.Dispatcher != null
                && !this.Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new ForegroundLoadCallBack(ForegroundLoad), this, null);

            }
            else
            {
                Tracer.DebugVerbose(
                    GetType().FullName + "." + MethodBase.GetCurrentMethod().Name,
                    " " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
                // Source rule updates are delivered through the source list control's dispatcher.
                SystemResources.Frame.SourceRule.Subscribe(SourceControl.Dispatcher);
                SubscribeToListMEsEnabled();
                SourceRulesController.Instance.BringSourceIntoView += Instance_BringSourceIntoView;
                // New keyboard and keypad dialogs are built on every load, owned by the main
                // window, replacing any dialogs from an earlier load.
                _keyboard = new SWR_Keyboard_Input();
                // Caps favourite names typed on the keyboard at six characters.
                _keyboard.InputLimit = 6;
                _keyboard.Enter += Keyboard_Enter;
                _keyboard.Cancel += Keyboard_Cancel;
                _keyboard.Owner = Application.Current.MainWindow;
                _keypad = new SWR_Num_Input();
                _keypad.Enter += keypad_Enter;
                _keypad.Cancel += keypad_Cancel;
                // Trim and StopUpdateTextInput drive the live knob-to-keypad link, handled by
                // OnKeypad_Trim and OnStopUpdateTextInput.
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                _keypad.Owner = Application.Current.MainWindow;
                // Restores the master ME selection from Delegation_Model only after the dialogs
                // exist. It then releases any master knob left from a keypad session.
                SelectGlobalDelegation();
                PageModel.MasterKnobControl = null;
                // The base resubscription runs last, after this page's own subscriptions and
                // dialogs are in place.
                base.Resubscribe();
                Tracer.DebugVerbose(
                GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " Done!");
            }
        }

        // OnLoad Event: Brings Background Load of page into motion
        // Launches New Thread After OnLoad Event -- To Prevent Performance Issues
        private void BackgroundLoad()
        {
            // The thread is never joined. An exception inside it is logged, and the logical list
            // subscription is then left undone.
            new System.Threading.Thread(
                delegate()
                {
                    try
                    {
                        Tracer.DebugVerbose(
                            GetType().FullName + "." + MethodInfo.GetCurrentMethod().Name,
                            " " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
                        SubscribeToLogicalSrcList();
                        Tracer.DebugVerbose(
                            GetType().FullName + "." + MethodInfo.GetCurrentMethod().Name, " Done!");
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                    }
                }).Start();

        }

        // Cleanup Event: Brings Background Cleanup of page into motion
        // Launches New Thread After Cleanup Event -- To Prevent Performance Issues
        private void BackgroundCleanup()
        {
            // One try block covers every step. If any step throws, the remaining steps, including
            // base.CleanUpResources, are skipped and only the exception is logged.
            new System.Threading.Thread(
                delegate()
                {
                    Tracer.DebugVerbose(
                GetType().FullName + "." + MethodInfo.GetCurrentMethod().Name,
                " " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
                    try
                    {
                        UnsubscribeFromLogicalSrcList();
                        UnsubscribeFromListMEsEnabled();
                        ResetMEState();
                        ResetSourceRulesStates();
                        SourceRulesController.Instance.BringSourceIntoView -= Instance_BringSourceIntoView;
                        SystemResources.Frame.SourceRule.Unsubscribe();
                        base.CleanUpResources();
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                    }
                    Tracer.DebugVerbose(
                GetType().FullName + "." + MethodInfo.GetCurrentMethod().Name, " Done!");
                }).Start();

        }

        #region Model Callbacks

        /// <summary>
        /// Subscibe to Logical source list
        /// </summary>
        private void SubscribeToLogicalSrcList()
        {
            // The handler is appended to the field delegate, and that delegate is attached to
            // ListReady. The direct call afterwards loads the source list straight away in case
            // ListReady already fired. Because this runs on the BackgroundLoad thread, that first
            // UpdateSourceList call happens off the UI thread.
            logicallistReadyHandler += this.OnLogicalSourceListReady;
            SystemResources.Frame.ListCollection.LogicalSources.ListReady += logicallistReadyHandler;
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        /// <summary>
        /// UnSubscibe to Logical source list
        /// </summary>

        private void UnsubscribeFromLogicalSrcList()
        {
            // The event is detached before the field is cleared. Clearing first would leave the
            // real handler attached, since removing null detaches nothing.
            SystemResources.Frame.ListCollection.LogicalSources.ListReady -= logicallistReadyHandler;
            logicallistReadyHandler -= this.OnLogicalSourceListReady;
            logicallistReadyHandler = null;
        }

        private void SubscribeToListMEsEnabled()
        {
            try
            {
                // Holds the last subscribed property, only so that OnUpdateME can be called once
                // after the loop. OnUpdateME ignores its arguments, so this may stay null when no
                // ME is subscribed.
                DeviceProperty listMeEnabled = null;
                for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
                {
                    //break out of the for loop when reach the max ME number based on the sub
                    if ((!(MMS_Window_Model.GetInstance().EnableBMESub)) && ((int)SystemResources.Frame.ME[i].DID > 33554436))
                    {
                        break;
                    }

                    // If IsEnabled is not a DeviceProperty, the cast gives null and the
                    // subscription below throws. The catch logs it, and the remaining MEs stay
                    // unsubscribed.
                    listMeEnabled = SystemResources.Frame.ME[i].IsEnabled as DeviceProperty;
                    listMeEnabled.PropertyChanged += OnUpdateME;
                }

                // One forced update, so the UI reflects the current enable flags without waiting
                // for a change.
                OnUpdateME(listMeEnabled, null);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Walks the same range as SubscribeToListMEsEnabled but reads EnableBMESub again. Both
        /// loops stop at the same ME only if that flag is unchanged between load and cleanup.
        /// </summary>
        private void UnsubscribeFromListMEsEnabled()
        {
            try
            {
                for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
                {
                    //break out of the for loop when reach the max ME number based on the sub
                    if ((!(MMS_Window_Model.GetInstance().EnableBMESub)) && ((int)SystemResources.Frame.ME[i].DID > 33554436))
                    {
                        break;
                    }

                    var listMeEnabled = SystemResources.Frame.ME[i].IsEnabled as DeviceProperty;
                    listMeEnabled.PropertyChanged -= OnUpdateME;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnUpdateME(object sender, PropertyChangedEventArgs e)
        {
            // Sender and arguments are ignored. Any change to any ME enable flag queues the same
            // whole-page ME update, which UIUpdater processes rather than this handler.
            UIUpdateMessage uimessage = _uiUpdateMessageFactory.CreateUpdateMEMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uimessage);
        }

        /// <summary>
        /// Handles the controller's request to scroll to the source whose SourceAliasID equals
        /// e.Index.
        /// </summary>
        private void Instance_BringSourceIntoView(object sender, SourceRulesController.SelectionIndexEventArg e)
        {
            try
            {
                ListSrcAliasNames logicalSources = SystemResources.Frame.ListCollection.LogicalSources as ListSrcAliasNames;
                foreach (ListSrcAliasNames.SourceDispItem item in logicalSources.ItemList)
                {
                    if (e.Index == item.SourceAliasID)
                    {
                        // OnSourceFilter shows only non-configurable items in fixed mode, and only
                        // configurable ones otherwise. When the item's IsConfigurable equals
                        // IsFixedSource, it is currently filtered out, so the mode is flipped and
                        // the view refreshed before scrolling. Example: IsFixedSource true and a
                        // configurable item give mode false, and the item becomes visible.
                        if (item.IsConfigurable == SourceRulesController.Instance.IsFixedSource)
                        {
                            SourceRulesController.Instance.IsFixedSource = !SourceRulesController.Instance.IsFixedSource;
                            if (ViewSource != null && ViewSource.View != null)
                            {
                                ViewSource.View.Refresh();
                            }
                        }
                        // No break follows, so every logical source with a matching ID triggers a
                        // scroll.
                        bringSourceIntoView(SourceControl, e.Index);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        #endregion

        /// <summary>
        /// Rebuilds the page's ME selection from Delegation_Model.MasterME. An enabled master ME is
        /// re-selected through the SelectMEToggle command, while a null or disabled one clears all
        /// rules.
        /// </summary>
        protected void SelectGlobalDelegation()
        {
            try
            {
                if (Delegation_Model.GetInstance().MasterME != null)
                {
                    MixEffectBase meDelegation = Delegation_Model.GetInstance().MasterME;

                    bool state = Convert.ToBoolean(meDelegation.IsEnabled.Property);
                    if (state == true)
                    {
                        int masterIndex = 0;
                        int slaveIndex = 0;
                        // Only masterIndex from GetKeyerID is used, and it indexes Sources
                        // directly.
                        CPLHelper.GetKeyerID(meDelegation.DID, out masterIndex, out slaveIndex, true);
                        ListSourceRules assignedSourceRules = SystemResources.Frame.SourceRule.Sources[masterIndex];

                        if (SourceRulesController.Instance.MasterSourceRule != null)
                        {
                            // An existing master's position decides which half of Sources is
                            // re-selected. Positions 0 to 4 keep Sources[masterIndex]; any other
                            // position, including -1 when the rule is not found, uses
                            // Sources[masterIndex + 5]. Example: old master at 7 with masterIndex
                            // 2 gives Sources[7].
                            int assignedIndex = SystemResources.Frame.SourceRule.Sources.IndexOf(SourceRulesController.Instance.MasterSourceRule);
                            // ClearRules empties the controller state here, so the rule executed
                            // below enters with no master set.
                            ClearRules();

                            if (assignedIndex == 0
                                || assignedIndex == 1
                                || assignedIndex == 2
                                || assignedIndex == 3
                                || assignedIndex == 4)
                            {
                                assignedSourceRules = SystemResources.Frame.SourceRule.Sources[masterIndex];
                            }
                            else
                            {
                                assignedSourceRules = SystemResources.Frame.SourceRule.Sources[masterIndex + 5];
                            }
                        }

                        // Executes the SelectMEToggle routed command on this page, with the chosen
                        // rule as parameter. The return skips the ClearRules below.
                        SelectMEToggle.Execute(assignedSourceRules, this);
                        return;
                    }
                }

                // Reached when there is no master ME or the master ME is disabled.
                ClearRules();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the master, the master hold and both assigned lists, then raises the controller's
        /// assigned-source notification once.
        /// </summary>
        protected void ClearRules()
        {
            SourceRulesController.Instance.MasterSourceRule = null;
            SourceRulesController.Instance.MasterSourcesRulesHold = null;
            SourceRulesController.Instance.AssignedSourceRules.Clear();
            SourceRulesController.Instance.AssignedSourceRulesHold.Clear();
            SourceRulesController.Instance.PropertyChangedAssignSource();
        }

        /// <summary>
        /// Writes the master back to Delegation_Model as an ME: Sources positions n and n + 5 map
        /// to ME n, for n from 0 to 4. Example: position 7 selects ME[2]. Any other position,
        /// including -1 when the rule is not in Sources, leaves index at 0 and selects ME[0]. A
        /// null rule clears MasterME.
        /// </summary>
        protected void SetGlobalMEDelegation(ListSourceRules masterSourceRule)
        {
            try
            {
                if (masterSourceRule != null)
                {
                    int index = 0;
                    int assignedIndex = SystemResources.Frame.SourceRule.Sources.IndexOf(masterSourceRule);
                    if (assignedIndex == 0
                        || assignedIndex == 5)
                    {
                        index = 0;
                    }
                    else if (assignedIndex == 1
                        || assignedIndex == 6)
                    {
                        index = 1;
                    }
                    else if (assignedIndex == 2
                        || assignedIndex == 7)
                    {
                        index = 2;
                    }
                    else if (assignedIndex == 3
                        || assignedIndex == 8)
                    {
                        index = 3;
                    }
                    else if (assignedIndex == 4
                        || assignedIndex == 9)
                    {
                        index = 4;
                    }

                    Delegation_Model.GetInstance().MasterME = SystemResources.Frame.ME[index];
                }
                else Delegation_Model.GetInstance().MasterME = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Filter for FilterViewSource. An item is accepted only when a logical source with the
        /// same SourceAliasID exists and its IsConfigurable is the opposite of IsFixedSource.
        /// Example: in fixed mode a non-configurable source shows and a configurable one is hidden.
        /// An item with no matching logical source is always hidden.
        /// </summary>
        private void OnSourceFilter(object sender, FilterEventArgs e)
        {

            ListSourceRules.SourceRulesDispElem item = e.Item as ListSourceRules.SourceRulesDispElem;
            ListSrcAliasNames logicalSources = SystemResources.Frame.ListCollection.LogicalSources as ListSrcAliasNames;

            e.Accepted = false;
            var obList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as System.Collections.ObjectModel.ObservableCollection<ListSrcAliasNames.SourceDispItem>;
            // For each filtered row, the logical list is copied and scanned for the first entry
            // with a matching SourceAliasID.
            ListSrcAliasNames.SourceDispItem srcItem = obList.ToList().Find(a => a.SourceAliasID == item.SourceAliasID);
            if (srcItem != null)
            {
                if (SourceRulesController.Instance.IsFixedSource)
                {
                    if (!srcItem.IsConfigurable)
                    {
                        e.Accepted = true;
                    }
                }
                else
                {
                    if (srcItem.IsConfigurable)
                    {
                        e.Accepted = true;
                    }
                }
            }
        }

        #region Keyboard Events

        /// <summary>
        /// Runs when a favourite name is confirmed. The dialog is hidden first, then the KeyerIndex
        /// that an ExecuteStoreFav handler put in Tag selects the slot for SavePattern. A Tag that
        /// is not a KeyerIndex fails the unboxing cast, and the failure is only logged.
        /// </summary>
        void Keyboard_Enter(object sender, object value)
        {
            _keyboard.Visibility = Visibility.Hidden;
            try
            {
                SourceRulesController.KeyerIndex fav = (SourceRulesController.KeyerIndex)_keyboard.Tag;
                SourceRulesController.Instance.SavePattern(fav, value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Cancel only hides the dialog; nothing is saved.
        /// </summary>
        void Keyboard_Cancel(object sender)
        {
            _keyboard.Visibility = Visibility.Hidden;
        }
        #endregion
        #region Keypad Events
        /// <summary>
        /// KeyPad Enter Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void keypad_Enter(object sender, object Value)
        {
            // The page's keypad field is replaced by the dialog that raised the event before its
            // Tag is read.
            _keypad = (SWR_Num_Input)sender;
            try
            {
                IProperty tag = _keypad.Tag as IProperty;

                // A value for which MMSMasterHelper.IsDot returns true is not written, but the
                // keypad still closes.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    tag.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Runs even when the write throws, so after Enter the keypad is hidden and no knob
                // stays master.
                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
        }

        /// <summary>
        /// Cancel releases the master knob; the keypad's Visibility is not changed here.
        /// </summary>
        protected void keypad_Cancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Applies an intermediate keypad value to the knob's property. When the keypad reports
        /// IsUpdateStopAwhile, the knob-to-keypad link that OnStopUpdateTextInput detached is
        /// attached again first. This needs _currentKeypadKnob to be set.
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                _keypad = (SWR_Num_Input)sender;
                IProperty tag = (IProperty)_keypad.Tag;
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }


                if (!MMSMasterHelper.IsDot(Value))
                {
                    tag.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mirrors knob movement into the open keypad's text while the link is attached.
        /// </summary>
        private void OnKeypadTextInputUpdated(object sender, object value)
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

        private void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Removing a newly built delegate with the same target and method detaches the one
                // added earlier, because delegate equality compares target and method.
                _currentKeypadKnob.KnobValueChanged -= new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mouse handler that opens the keypad for a knob. The knob becomes both master and
        /// current. Its title, range, restart flag and current property value are copied into the
        /// keypad, and the property itself goes in Tag for keypad_Enter and OnKeypad_Trim to write
        /// to.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control knobControl = (sender as MMS_Knob_Control);
                PageModel.MasterKnobControl = knobControl;
                _currentKeypadKnob = knobControl;
                string header = (sender as MMS_Knob_Control).Title;
                double max = (sender as MMS_Knob_Control).KnobValueMax;
                double min = (sender as MMS_Knob_Control).KnobValueMin;

                _keypad.HeaderMsg = header;
                _keypad.KnobMax = max;
                _keypad.KnobMin = min;

                IProperty knobProperty = (sender as MMS_Knob_Control).KnobProperty;

                _keypad.Input = knobProperty.Property;
                _keypad.Tag = knobProperty;
                _keypad.IsValueRestart = knobControl.IsValueRestart;
                // While the modal keypad is open, turning the knob updates its text. ShowDialog
                // blocks until the keypad closes, and the link is removed afterwards.
                _currentKeypadKnob.KnobValueChanged +=
                    new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(
                        OnKeypadTextInputUpdated);
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Direct knob turn: the value goes straight to the knob's property, and the knob becomes
        /// master if another knob was.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control tempKnobControl = (MMS_Knob_Control)sender;
                IProperty knobProperty = tempKnobControl.KnobProperty;
                knobProperty.Property = Value;

                if (PageModel.MasterKnobControl != tempKnobControl)
                    PageModel.MasterKnobControl = tempKnobControl;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
        /// <summary>
        /// Toggles one ME source rule in the selection, keeping the master and both assigned lists
        /// in step by index. With no master, the rule becomes master and is added. If the rule is
        /// the master, it is removed and AssignedSourceRules[0] is promoted, or the master is
        /// cleared when the list is empty. Any other rule is added if absent or removed if present.
        /// </summary>
        private void ExecuteSelectMEToggle(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ListSourceRules selectME = e.Parameter as ListSourceRules;
                // A rule not in Sources gives -1 here, and the SourcesRulesHold lookup below then
                // throws; the exception is logged.
                int index = SystemResources.Frame.SourceRule.Sources.IndexOf(selectME);
                if (SourceRulesController.Instance.MasterSourceRule == null)
                {

                    SourceRulesController.Instance.MasterSourceRule = selectME;
                    SourceRulesController.Instance.MasterSourcesRulesHold = SystemResources.Frame.SourceRule.SourcesRulesHold[index];

                    SourceRulesController.Instance.AddAssignedSourceRules(selectME);
                    SourceRulesController.Instance.AddAssignedSourceRulesHold(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);
                }
                else if (SourceRulesController.Instance.MasterSourceRule.Equals(selectME))
                {
                    SourceRulesController.Instance.RemoveAssignedSourceRules(selectME);
                    SourceRulesController.Instance.RemoveAssignedSourceRulesHold(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);

                    //get new master source from assignedSources if there's still assigned me 
                    if (SourceRulesController.Instance.AssignedSourceRules.Count == 0)
                    {
                        SourceRulesController.Instance.MasterSourceRule = null;
                        SourceRulesController.Instance.MasterSourcesRulesHold = null;
                    }
                    else
                    {
                        // Example: if the assigned list holds Sources[2] after the removal,
                        // Sources[2] and SourcesRulesHold[2] become the master pair.
                        SourceRulesController.Instance.MasterSourceRule = SourceRulesController.Instance.AssignedSourceRules[0];
                        index = SystemResources.Frame.SourceRule.Sources.IndexOf(SourceRulesController.Instance.MasterSourceRule);
                        SourceRulesController.Instance.MasterSourcesRulesHold = SystemResources.Frame.SourceRule.SourcesRulesHold[index];
                    }
                }
                else if (!SourceRulesController.Instance.AssignedSourceRules.Contains(selectME))
                {


                    SourceRulesController.Instance.AddAssignedSourceRules(selectME);
                    SourceRulesController.Instance.AddAssignedSourceRulesHold(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);
                }
                else
                {
                    SourceRulesController.Instance.RemoveAssignedSourceRules(selectME);
                    SourceRulesController.Instance.RemoveAssignedSourceRulesHold(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);

                }

                // Every branch ends by writing the resulting master, or null, back to
                // Delegation_Model.
                SetGlobalMEDelegation(SourceRulesController.Instance.MasterSourceRule);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Keyer option 1: the command parameter is converted to ushort and sent as the new value
        /// for KeyerIndex.Key1. A parameter that cannot be converted, or falls outside 0 to 65535,
        /// throws and is logged. Options 2 to 8 differ only in the KeyerIndex.
        /// </summary>
        private void ExecuteKeyer1OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key1, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteKeyer2OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key2, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteKeyer3OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key3, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteKeyer4OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key4, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteKeyer5OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key5, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteKeyer6OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key6, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteKeyer7OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key7, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Last keyer option, mapped to KeyerIndex.Key8.
        /// </summary>
        private void ExecuteKeyer8OptionClicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ushort myInput = Convert.ToUInt16(e.Parameter);
                SourceRulesController.Instance.ChangeKeyerValue(SourceRulesController.KeyerIndex.Key8, myInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Favourite slot 1 applies the pattern stored under KeyerIndex.Key1. Slots 2 to 6 use Key2
        /// to Key6 the same way.
        /// </summary>
        private void ExecuteFav1Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SourceRulesController.Instance.ApplyPattern(SourceRulesController.KeyerIndex.Key1);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Opens the naming keyboard for slot 1, prefilled with Fav1.Name. The header is the
        /// button's Value when the source is an MMS_Button, otherwise the localized Store1 text,
        /// with the limit suffix added. The save happens later in Keyboard_Enter, which reads the
        /// KeyerIndex from Tag.
        /// </summary>
        private void ExecuteStoreFav1Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Button myButton = e.OriginalSource as MMS_Button;

            try
            {
                _keyboard.Tag = SourceRulesController.KeyerIndex.Key1;
                _keyboard.Input = SourceRulesController.Instance.Fav1.Name;
                _keyboard.HeaderMsg = myButton != null ? myButton.Value : LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/SourceRules/Store1").InnerText;
                _keyboard.HeaderMsg = _keyboard.HeaderMsg + _inputLimitMsg;
                _keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteFav2Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SourceRulesController.Instance.ApplyPattern(SourceRulesController.KeyerIndex.Key2);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Slot 2 follows the slot 1 flow with Key2, Fav2.Name and the Store2 text.
        /// </summary>
        private void ExecuteStoreFav2Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Button myButton = e.OriginalSource as MMS_Button;

            try
            {
                _keyboard.Tag = SourceRulesController.KeyerIndex.Key2;
                _keyboard.Input = SourceRulesController.Instance.Fav2.Name;
                _keyboard.HeaderMsg = myButton != null ? myButton.Value : LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/SourceRules/Store2").InnerText;
                _keyboard.HeaderMsg = _keyboard.HeaderMsg + _inputLimitMsg;
                _keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteFav3Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SourceRulesController.Instance.ApplyPattern(SourceRulesController.KeyerIndex.Key3);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Slot 3 follows the slot 1 flow with Key3, Fav3.Name and the Store3 text.
        /// </summary>
        private void ExecuteStoreFav3Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Button myButton = e.OriginalSource as MMS_Button;

            try
            {
                _keyboard.Tag = SourceRulesController.KeyerIndex.Key3;
                _keyboard.Input = SourceRulesController.Instance.Fav3.Name;
                _keyboard.HeaderMsg = myButton != null ? myButton.Value : LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/SourceRules/Store3").InnerText;
                _keyboard.HeaderMsg = _keyboard.HeaderMsg + _inputLimitMsg;
                _keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteFav4Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SourceRulesController.Instance.ApplyPattern(SourceRulesController.KeyerIndex.Key4);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Slot 4 follows the slot 1 flow with Key4, Fav4.Name and the Store4 text.
        /// </summary>
        private void ExecuteStoreFav4Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Button myButton = e.OriginalSource as MMS_Button;

            try
            {
                _keyboard.Tag = SourceRulesController.KeyerIndex.Key4;
                _keyboard.Input = SourceRulesController.Instance.Fav4.Name;
                _keyboard.HeaderMsg = myButton != null ? myButton.Value : LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/SourceRules/Store4").InnerText;
                _keyboard.HeaderMsg = _keyboard.HeaderMsg + _inputLimitMsg;
                _keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteFav5Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SourceRulesController.Instance.ApplyPattern(SourceRulesController.KeyerIndex.Key5);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Slot 5 follows the slot 1 flow with Key5, Fav5.Name and the Store5 text.
        /// </summary>
        private void ExecuteStoreFav5Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Button myButton = e.OriginalSource as MMS_Button;

            try
            {
                _keyboard.Tag = SourceRulesController.KeyerIndex.Key5;
                _keyboard.Input = SourceRulesController.Instance.Fav5.Name;
                _keyboard.HeaderMsg = myButton != null ? myButton.Value : LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/SourceRules/Store5").InnerText;
                _keyboard.HeaderMsg = _keyboard.HeaderMsg + _inputLimitMsg;
                _keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecuteFav6Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SourceRulesController.Instance.ApplyPattern(SourceRulesController.KeyerIndex.Key6);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Slot 6 follows the slot 1 flow with Key6, Fav6.Name and the Store6 text.
        /// </summary>
        private void ExecuteStoreFav6Clicked(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Button myButton = e.OriginalSource as MMS_Button;

            try
            {
                _keyboard.Tag = SourceRulesController.KeyerIndex.Key6;
                _keyboard.Input = SourceRulesController.Instance.Fav6.Name;
                _keyboard.HeaderMsg = myButton != null ? myButton.Value : LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/SourceRules/Store6").InnerText;
                _keyboard.HeaderMsg = _keyboard.HeaderMsg + _inputLimitMsg;
                _keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A click on a source row selects its display element. Groups whose Tag is not a
        /// SourceRulesDispElem are ignored.
        /// </summary>
        private void MMS_Parameter_Group_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Parameter_Group parameterGroup = e.Source as MMS_Parameter_Group;
                ListSourceRules.SourceRulesDispElem item = parameterGroup.Tag as ListSourceRules.SourceRulesDispElem;
                if (item != null)
                {
                    SourceRulesController.Instance.SelectItem(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes the inverse of the check box's IsChecked to the RulesHold of every assigned hold
        /// entry, the master's included. IsChecked.Value throws when the box is indeterminate, and
        /// the exception is logged.
        /// </summary>
        private void ExecuteSetRulesHold(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box mms_Check_Box = e.OriginalSource as MMS_Check_Box;
                bool state = mms_Check_Box.IsChecked.Value;

                foreach (Devices.SourceRules.MERulesHold merulesHold in SourceRulesController.Instance.AssignedSourceRulesHold)
                {
                    merulesHold.RulesHold.Property = !state;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stores and applies the inverse of the check box state. Convert.ToBoolean turns a null
        /// IsChecked into false, so an indeterminate box selects true.
        /// </summary>
        private void ExecuteSetAllSources(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box mms_Check_Box = e.OriginalSource as MMS_Check_Box;
                bool state = !Convert.ToBoolean(mms_Check_Box.IsChecked);

                SourceRulesController.Instance.IsAllSourcesSelected = state;
                SourceRulesController.Instance.SetAllSources(state);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unchecked box: every enabled ME n gets both Sources[n] and Sources[n + 5] assigned with
        /// their holds, and if nothing was assigned, Sources[n] becomes master. Checked box:
        /// everything is cleared. Example: MEs 0 and 2 enabled with nothing assigned give master
        /// Sources[0] and the list Sources[0], Sources[5], Sources[2], Sources[7].
        /// </summary>
        private void ExecuteSelectAllMEs(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box mms_Check_Box = e.OriginalSource as MMS_Check_Box;
                bool checkState = mms_Check_Box.IsChecked.Value;

                if (!checkState)
                {
                    for (int index = 0; index < SystemResources.Frame.ME.Count; index++)
                    {
                        if (Convert.ToBoolean(SystemResources.Frame.ME[index].IsEnabled.Property))
                        {
                            // An ME is skipped only when both of its rules are already assigned.
                            // Sources must hold at least ME.Count + 5 entries for the n + 5
                            // lookups.
                            if (!SourceRulesController.Instance.AssignedSourceRules.Contains(SystemResources.Frame.SourceRule.Sources[index])
                                || !SourceRulesController.Instance.AssignedSourceRules.Contains(SystemResources.Frame.SourceRule.Sources[index + 5]))
                            {
                                if (SourceRulesController.Instance.AssignedSourceRules.Count == 0)
                                {
                                    SourceRulesController.Instance.MasterSourceRule = SystemResources.Frame.SourceRule.Sources[index];
                                    SourceRulesController.Instance.MasterSourcesRulesHold = SystemResources.Frame.SourceRule.SourcesRulesHold[index];
                                }

                                if (!SourceRulesController.Instance.AssignedSourceRules.Contains(SystemResources.Frame.SourceRule.Sources[index]))
                                {
                                    // The lists are filled directly rather than through the
                                    // controller's Add methods. A single
                                    // PropertyChangedAssignSource after the loop announces the
                                    // change.
                                    SourceRulesController.Instance.AssignedSourceRules.Add(SystemResources.Frame.SourceRule.Sources[index]);
                                    SourceRulesController.Instance.AssignedSourceRulesHold.Add(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);
                                }
                                if (!SourceRulesController.Instance.AssignedSourceRules.Contains(SystemResources.Frame.SourceRule.Sources[index + 5]))
                                {
                                    SourceRulesController.Instance.AssignedSourceRules.Add(SystemResources.Frame.SourceRule.Sources[index + 5]);
                                    SourceRulesController.Instance.AssignedSourceRulesHold.Add(SystemResources.Frame.SourceRule.SourcesRulesHold[index + 5]);
                                }
                            }
                        }
                    }
                    SourceRulesController.Instance.PropertyChangedAssignSource();
                }
                else
                {
                    ClearRules();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Refreshes the filter after the source type changes, then scrolls. IDs up to
        /// TotalLogicalSources are treated as the configurable view and higher IDs as the fixed
        /// view. A selected ID in the current view is scrolled to; otherwise the view's first ID is
        /// used. Example: with 64 sources, configurable view and selection 70 scroll to 1; fixed
        /// view and selection 10 scroll to 65.
        /// </summary>
        private void ExecuteSelectSourceType(object sender, ExecutedRoutedEventArgs e)
        {
            // Without a view yet, neither the refresh nor the scroll happens.
            if (ViewSource.View != null)
            {
                ViewSource.View.Refresh();
                if (!SourceRulesController.Instance.IsFixedSource)
                {
                    // The (ushort) cast unboxes Property, so Property must hold a boxed ushort.
                    if ((ushort)SourceRulesController.Instance.SelectedSourceID.Property <= SourceRulesController.Instance.TotalLogicalSources)
                    {
                        bringSourceIntoView(SourceControl, Convert.ToUInt16(SourceRulesController.Instance.SelectedSourceID.Property));
                    }
                    else
                    {
                        bringSourceIntoView(SourceControl, 1);
                    }
                }
                else
                {
                    if ((ushort)SourceRulesController.Instance.SelectedSourceID.Property > SourceRulesController.Instance.TotalLogicalSources)
                    {
                        bringSourceIntoView(SourceControl, Convert.ToUInt16(SourceRulesController.Instance.SelectedSourceID.Property));
                    }
                    else
                    {
                        bringSourceIntoView(SourceControl, SourceRulesController.Instance.TotalLogicalSources + 1);
                    }
                }
            }
        }

        #region Logical List & ME delegation

        /// <summary>
        /// OnLoad logical source list done, load rules source list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            Tracer.DebugVerbose(
                GetType().FullName + "." + MethodInfo.GetCurrentMethod().Name,
                " " + "Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
            // Called both by the ListReady event and once directly from SubscribeToLogicalSrcList,
            // so UpdateSourceList can run more than once per load. Errors are logged.
            try
            {
                SourceRulesController.Instance.UpdateSourceList();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            Tracer.DebugVerbose(
                GetType().FullName + "." + MethodInfo.GetCurrentMethod().Name, " Done!");
        }

        #endregion

        /// <summary>
        /// Scrolls an ItemsControl to the item whose SourceAliasID equals value. It relies on the
        /// first visual children being a ScrollViewer, then an ItemsPresenter, then a
        /// VirtualizingWrapPanel. It does nothing before the control has items and visual children,
        /// and a different shape throws and is only logged.
        /// </summary>
        private void bringSourceIntoView(ItemsControl itemsControl, object value)
        {
            try
            {
                if (itemsControl.ItemsSource != null && VisualTreeHelper.GetChildrenCount(itemsControl) != 0)
                {
                    ScrollViewer scrollViewer = VisualTreeHelper.GetChild(itemsControl, 0) as ScrollViewer;
                    ItemsPresenter itemsPresenter = (ItemsPresenter)scrollViewer.Content;
                    VirtualizingWrapPanel virtualizingPanel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;

                    int columns = 4;
                    double movingDistance = 0;
                    int childCount = 0;

                    // Items are walked in ItemsSource order, and only the first match is brought
                    // into view. value is converted with Convert.ToUInt16 on each comparison.
                    foreach (ListSourceRules.SourceRulesDispElem item in itemsControl.ItemsSource)
                    {
                        childCount = childCount + 1;

                        if (childCount % columns == 1)
                        {
                            movingDistance = movingDistance + virtualizingPanel.ChildHeight;
                        }

                        if (item.SourceAliasID == Convert.ToUInt16(value))
                        {
                            // The wrap panel's BringItemIntoView performs the scroll for the
                            // matched data item.
                            virtualizingPanel.BringItemIntoView(item);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// When a checked ME check box becomes disabled, its rule leaves the selection the same way
        /// ExecuteSelectMEToggle removes one. A master is replaced by AssignedSourceRules[0] or
        /// cleared, any other rule is just removed, and the result goes to Delegation_Model.
        /// Enabling a box, or disabling an unchecked one, changes nothing.
        /// </summary>
        private void MEButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!Convert.ToBoolean(e.NewValue))
                {
                    MMS_Check_Box mms_Check_Box = sender as MMS_Check_Box;
                    
                    // Only a checked box matters here. Its CommandParameter must be the
                    // ListSourceRules it toggles.
                    if (mms_Check_Box.IsChecked == true)
                    {
                        ListSourceRules enabledSourceRule = mms_Check_Box.CommandParameter as ListSourceRules;

                        int index = SystemResources.Frame.SourceRule.Sources.IndexOf(enabledSourceRule);
                        if (SourceRulesController.Instance.MasterSourceRule.Equals(enabledSourceRule))
                        {
                            SourceRulesController.Instance.RemoveAssignedSourceRules(enabledSourceRule);
                            SourceRulesController.Instance.RemoveAssignedSourceRulesHold(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);

                            //get new master source from assignedSources if there's still me assigned
                            if (SourceRulesController.Instance.AssignedSourceRules.Count == 0)
                            {
                                SourceRulesController.Instance.MasterSourceRule = null;
                                SourceRulesController.Instance.MasterSourcesRulesHold = null;
                            }
                            else
                            {
                                // The promoted master's hold is found by its own index in Sources,
                                // keeping the parallel lists paired.
                                SourceRulesController.Instance.MasterSourceRule = SourceRulesController.Instance.AssignedSourceRules[0];
                                index = SystemResources.Frame.SourceRule.Sources.IndexOf(SourceRulesController.Instance.MasterSourceRule);
                                SourceRulesController.Instance.MasterSourcesRulesHold = SystemResources.Frame.SourceRule.SourcesRulesHold[index];
                            }
                        }
                        else
                        {

                            SourceRulesController.Instance.RemoveAssignedSourceRules(enabledSourceRule);
                            SourceRulesController.Instance.RemoveAssignedSourceRulesHold(SystemResources.Frame.SourceRule.SourcesRulesHold[index]);
                        }

                        SetGlobalMEDelegation(SourceRulesController.Instance.MasterSourceRule);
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
