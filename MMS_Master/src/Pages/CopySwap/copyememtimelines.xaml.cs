namespace MMS_Master.Pages.CopySwap
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;
    using Devices;
    using Devices.CplList;
    using Devices.CplParameters;
    using SharedEnums;
    using LogNut;
    using CustomControls;
    using Localization;

    /// <summary>
    /// CopyEMEMTimelines.xaml - combines logic from
    /// CopyEMEMTimelines, CopyEMEMPartitions, and CopyEMEMSublevels
    /// </summary>
    /// 
    /// <remarks>
    /// CopyEMEMTimelines
    /// 
    /// Logic for the CopyEMEMTimelines submenu.
    /// 
    /// Possible Use Case Flexibility of this GUI.
    /// ------------------------------------------------------------------
    /// The GUI is coded so that both the From and To areas have the same
    /// tree structure.
    ///
    /// So far the GUI supports at most 6 MEs
    /// 6 Primary Levels
    /// 6 Secondary Levels
    /// 12 Sublevels
    /// 2 Effect Parameters.
    ///
    /// So it is more designed to support the superset of functionalities
    /// of the copy and swap commands for EMEM timelines, partitions, and swaps.
    ///
    /// Usage
    /// ------------------------------------------------------------------
    /// Main Copy Operation Button (green button)
    /// uses it to do the copying, partition copying and swapping.
    /// This button becomes enabled only if at least 1 sublevel has been 
    /// selected.
    ///
    /// Additional Copy Operation Buttons(blue buttons)
    /// uses it to configure the action of the main copy operation button.
    /// This buttons becomes enabled only if at least 1 To and 1 From tree
    /// button has been selected.
    ///
    /// GUI Use Notes:
    /// ------------------------------------------------------------------
    /// In the GUI, only one tree button can be selected for the From and
    /// To sides respectively.
    /// How to Select one sublevels
    /// User may solely execute the green(main copy op) button
    /// without selecting the additional copy operation(blue) buttons.
    /// 1 Press 1 button from the From tree.
    /// 2 Press 1 button from the To tree.
    /// 3 Select 1 sublevel from the From sub levels area
    /// 4 Press the main copy operation button.
    /// 
    /// How To select many sublevels
    /// 1 Press 1 button from the From tree.
    /// 2 Press 1 button from the To tree.
    /// 3 Select many sublevels from the From sub levels area.
    /// 4 Press the main copy operation button.
    /// 
    /// How to Select one sublevels and Use the Additional Copy Operations
    /// 1 Press 1 button from the From tree.
    /// 2 Press 1 button from the To tree.
    /// 3 Select 1 sublevel from the From sub levels area
    /// 4 Press the desired additional copy operations buttons
    /// 5 Press the main copy operation button.
    /// 
    /// How to Select multiple sublevels but with differring additional
    /// copy operations.
    /// 1 Press 1 button from the From tree.
    /// 2 Press 1 button from the To tree.
    /// 3 Select 1 sublevel from the From sub levels area
    /// 4 Press the desired additional copy operations buttons
    /// 5 Press the main copy operation button.
    ///  At this point the status of the additional copy operations are
    ///  pinned to the sublevel selection. Any change on the additional
    ///  copy operations will be executed on the selection.
    /// 6 Select another sublevel from the From sub levels area
    ///  At this point the status of the additional copy operations
    ///  reset to all off/unchecked.
    ///  You now configure the additional copy operations for this
    ///  newly selected sublevel.
    ///  When this selection is also copied, the additional copy
    /// operations states are again pinned to this sublevel selection.
    ///
    /// PBUS, GPI, Aux
    /// There exist masking / reserved entries specified in the EMEM
    /// editor display document.
    /// Addresses in the field descriptions indicate the Read/Write address
    /// of the field in the Editor Channel Timeline.
    ///
    /// A PBus sublevel with deviceID or PIDs reserved/masked will not be
    /// listed thus odd designated deviceID or PIDs will not appear.
    /// A GPI and Aux sublevel with deviceIDs that are masked ( 1-7, 10-15 )
    /// will also not be listed in the tree anyway.
    ///
    /// Dummy Items
    /// ------------------------------------------------------------------
    /// Are assumed to be created using the following command for a dummy entry.
    ///
    /// ListSubLevel.SubLevelListDispItem dummy = new ListSubLevel.SubLevelListDispItem(true);
    /// SublevelList.SubLevelList.Add(dummy);
    ///
    /// </remarks>
    public partial class CopyEMEMTimelines : PageBase
    {
        #region Enums

        /// <summary>
        /// Controls the state of how which sublevels are copied.
        /// Also corresponds to the actual values expected by the embedded system.
        /// </summary>
        private enum E_TimelineCopySwapOptions
        {
            /// <summary>
            /// These values are sent to the controller as they are, so they must not be renumbered.
            /// </summary>
            kTimelineCopyNone = 0,
            /// <summary>
            /// The only option this page sends, for both copy and undo.
            /// </summary>
            kTimelineMEPartitionLevelCopy = 1,
            kTimelineMEPartitionSublevelCopy = 2,
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Lets UpdateSubLevelList re-post itself to the UI thread.
        /// </summary>
        private delegate void GenericDelegateCallBack();

        /// <summary>
        /// Carries the register number from OnCurRegChanged to SetDefaultReg.
        /// </summary>
        private delegate void SetDefaultCurRegCallBack (int regNum);
        #endregion

        /// <summary>
        /// This flag is only here for the initial load if we don't set it to false the first time the localizer runs the filtering of the lists
        /// will be insufficient and will show incorrect lists that may include EMEM sublevels that don't exist in the destination EMEM effect lists.
        /// </summary>
        private bool _isFirstTimeLoad = true;
        /// <summary>
        /// The one keypad window serves both register groups, and its Tag says which group is being
        /// edited.
        /// </summary>
        private SWR_Num_Input _keypad;
        private System.EventHandler ememNameslistReadyHandler;
        private System.EventHandler eDPMEMEMListReadyHandler;
        /// <summary>
        /// False when the constructor found no real sublevel, so the timer retries once.
        /// </summary>
        private bool _isInitialSubscribeSubLevelsDelegateSuccess = false;
        private System.Windows.Threading.DispatcherTimer _timerClock;
        private CollectionViewSource _masterSubLevelListSource;
        private CollectionViewSource _masterDefinableSubLevelListSource;
        /// <summary>
        /// Null when the constructor stopped before reaching its assignment.
        /// </summary>
        private System.Windows.Threading.Dispatcher _dispatcherUIThread;

        #region Initialization, Membership, and Cleanup

        public CopyEMEMTimelines()
        {
            try
            {
                /* InitializeComponent loads the XAML,
                 * finds the controls defined outside of templates and data templates
                 * and assigns them to member variables. */
                InitializeComponent();

                #region Register Event Delegates
                /* Set-up virtual Numeric Keypad for
                 * reading effect numbers to copy.
                * Initialize custom event, show event etc. */

                _keypad = new SWR_Num_Input();
                // The keypad handlers are attached once, for the life of the page. The same keypad
                // is reused by both register groups.
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnRegister_KeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnRegister_KeypadCancel);
                /* Set the owner so that it won't show with the others behind it.
                 * Otherwise, it will cover all the other windows (.net magic) */
                _keypad.Owner = App.Current.MainWindow;


                /* For updating the Tree Lists */
                SubscribeToPBusDeviceConfig();
                SubscribeToLevelSubLevelList();
                //NamesListHandler
                this.ememNameslistReadyHandler += new EventHandler(OnEMEMNamesListReady);
                // The field holds the exact delegate passed here, so the same one can later be
                // handed to UnsubscribeFromEMEMNames.
                this.SubscribeToEMEMNames(this.ememNameslistReadyHandler);
                /* Force a single run of the update, the delegate need to be subscribed before this so the delegates get registered 
                 * to the optiona values */
                /* Simulate delegate call to set Defaults and Enabled MEs. */
                this.OnEMEMNamesListReady(null, null);

                //Links the eDPMEMEMListReady event
                this.eDPMEMEMListReadyHandler += new EventHandler(OnEDPMEMEMListReady);
                //This SubscribeToEDPMEMEM method is defined on the base class (PageBase) and it subscribes to te eDPMEMEMListReady event.
                //This is the event that will trigger when we receive the event notify from the project properties.
                //In here we pass the eDPMEMEMListReadyHandler which is registered to the delegate that will make the manual query.
                this.SubscribeToEDPMEMEM(this.eDPMEMEMListReadyHandler);
                // The direct call comes after subscribing, so a list that was ready before the
                // subscription is still applied. One that arrives later raises the event again.
                this.OnEDPMEMEMListReady(null, null);

                #endregion

                /* Sets the CopyEMEMTimelineModel.MasterFromEMemLevel to the first enabled ME
                 * the method first checks if the MasterMEFrom is pointing to valid data.
                 * If it doesn't the push it ahead to look for the first enable ME level
                 * if no ME is enabled then as a last resort we will default it to edpmEMEM0. */
                AutoSelectIsEnabledMESource();


                /* Sets the CopyEMEMTimelineModel.MasterToEMemLevel to the first enabled ME
                 * the method first checks if the MasterMETo is pointing to valid data.
                 * If it doesn't the push it ahead to look for the first enable ME level
                 * if no ME is enabled then as a last resort we will default it to edpmEMEM0. */
                AutoSelectIsEnabledMEDest();

                /* Copy / Swap Models of Sublevels, DefinableSublevels
                 * Get what's initially in the Master EMEM Effect for From */
                CopyEMEMTimelineModel.Instance.MasterSubLevelList =                   
                    CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.SubLevelList.SubLevelList;

                // MasterSubLevelList was just read through MasterFromEMemLevel. If AutoSelect left
                // that null, the read threw and none of the steps from here on ran.
                _isInitialSubscribeSubLevelsDelegateSuccess = SubscribeSubLevelsDelegatePropertyChanged();
                SubscribeDefineSubLevelsDelegatePropertyChanged();
                // Started after the first attempt, whose result is stored in
                // _isInitialSubscribeSubLevelsDelegateSuccess.
                SubscribeToTimerClock();

                /* Instantiate member variables */
                _masterSubLevelListSource = 
                    (CollectionViewSource)this.Resources["MasterSubLevelListSource"]; 
                // The keys must match the x:Key names in the XAML resources.
                _masterDefinableSubLevelListSource =
                    (CollectionViewSource)this.Resources["MasterDefinableSubLevelListSource"];
                // Captured here so OnCurRegChanged can test whether it runs off the UI thread.
                _dispatcherUIThread = System.Windows.Application.Current.Dispatcher;

                // All real sublevels start selected. Dummy rows are skipped here and in every
                // other loop over this list.
                foreach (Devices.ListSubLevel.SubLevelListDispItem i in CopyEMEMTimelineModel.Instance.MasterSubLevelList)
                {
                    if (!i.IsDummy)
                    {
                        i.SubLevel.EmemCopyDelegate.Property = true;
                    }
                }
                // The definable list is taken straight from the source level and has no dummy
                // check.
                foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem i in CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DefinableSubLevelList.SubLevelList)
                {
                    i.SubLevel.EmemCopyDelegate.Property = true;
                }

                // The cast yields null for any other property type, and the next line's exception
                // is caught below.
                DeviceProperty curRegSource = SystemResources.Frame.MasterEMEMLevel.CurRegNum as DeviceProperty;
                // One-shot: OnCurRegChanged removes itself on its first call.
                curRegSource.PropertyChanged +=new PropertyChangedEventHandler(OnCurRegChanged);
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when this user control is unloaded i.e. when you leave this user control's scope
        /// or before a new user control is loaded.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // The unsubscribe calls read the model's current levels and lists to find their
                // handlers. They run first, while those still point at what was subscribed.
                UnSubscribeToLevelSubLevelList();
                UnsubscribeSubLevelsDelegatePropertyChanged();
                UnsubscribeDefineSubLevelsDelegatePropertyChanged();
                UnSubscribeToPBusDeviceConfig();

                //Unsubscribe from the event that was reporting the lists are done and make the internal lists we support ready.
                this.UnsubscribeFromEMEMNames(this.ememNameslistReadyHandler);
                // Removing the handler empties the field. Otherwise Resubscribe's += would leave
                // two copies, and each event would run OnEMEMNamesListReady twice.
                this.ememNameslistReadyHandler -= new EventHandler(OnEMEMNamesListReady);

                //Unsubscribe from the eDPMEMEMListReady event.
                this.UnsubscribeFromEDPMEMEM(this.eDPMEMEMListReadyHandler);
                // As above: the field is passed to the unsubscribe first and only then cleared.
                this.eDPMEMEMListReadyHandler -= new EventHandler(OnEDPMEMEMListReady);

                // The model resets come after every unsubscribe, with base.CleanUpResources last.
                ResetMEState();
                ResetEDPMStates();
                ResetMasterEMemLevelState();
                ResetCopySwapTimelineState();
                base.CleanUpResources();                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resubscribe to the the events/delegate this class is supposed to own
        /// In this case it will be Partition-specific, as its purpose is to only re-subscribe.
        /// the events that were unsubscribed when we left this page for better memory conservation
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // The base page resubscribes first, then this page restores what CleanUpResources
                // removed.
                base.Resubscribe();

                /* For updating the Tree Lists */
                SubscribeToPBusDeviceConfig();
                SubscribeToLevelSubLevelList();
                SubscribeSubLevelsDelegatePropertyChanged();
                SubscribeDefineSubLevelsDelegatePropertyChanged();

                //Subscribe to the event that will trigger the delegates
                //in the source string that they are ready.
                this.ememNameslistReadyHandler += new EventHandler(OnEMEMNamesListReady);
                // The field was emptied in CleanUpResources, so this adds exactly one handler.
                this.SubscribeToEMEMNames(this.ememNameslistReadyHandler);

                //----- Do not remove this verifications this is required for the Scope Source Effects
                /* Force a single run of the update, the delegate need to be subscribed before this so the delegates get registered 
                 * to the optiona values */
                /* Simulate delegate call to set Defaults and Enabled MEs. */
                this.OnEMEMNamesListReady(null, null);

                //Subscribe to the eDPMEMEMListReady event. This will set what every first enable ME-EMEM data.
                this.eDPMEMEMListReadyHandler += new EventHandler(OnEDPMEMEMListReady);
                //This SubscribeToEDPMEMEM method is defined on the base class (PageBase) and it subscribes to te eDPMEMEMListReady event.
                //This is the event that will trigger when we receive the event notify from the project properties.
                //In here we pass the eDPMEMEMListReadyHandler which is registered to the delegate that will make the manual query.
                this.SubscribeToEDPMEMEM(this.eDPMEMEMListReadyHandler);
                // The direct calls repeat the constructor's catch-up for lists that became ready
                // while the page was away.
                this.OnEDPMEMEMListReady(null, null);
                //----- End do not remove this verifications.

                /* Sets the CopyEMEMTimelineModel.MasterFromEMemLevel to the first enabled ME
                 * the method first checks if the MasterMEFrom is pointing to valid data.
                 * If it doesn't the push it ahead to look for the first enable ME level
                 * if no ME is enabled then as a last resort we will default it to edpmEMEM0. */
                AutoSelectIsEnabledMESource();


                /* Sets the CopyEMEMTimelineModel.MasterToEMemLevel to the first enabled ME
                 * the method first checks if the MasterMETo is pointing to valid data.
                 * If it doesn't the push it ahead to look for the first enable ME level
                 * if no ME is enabled then as a last resort we will default it to edpmEMEM0. */
                AutoSelectIsEnabledMEDest();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Subscribes to the list configs that build the independent timeline tree strutures
        /// So that it updates when something occurs to them.
        /// </summary>
        private void SubscribeToLevelSubLevelList()
        {
            try
            {
                // Every level is subscribed, not just the selected ones, so switching levels needs
                // no new subscription.
                foreach (EMemLevel level in SystemResources.Frame.Levels)
                {
                    level.SubLevelList.Subscribe();
                    level.DefinableSubLevelList.Subscribe();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Used to as a way to connect to the event that reports that the lists where we obtained the data has been updated
        /// this method is supposed to subscribe to that event and make the update
        /// and last simulate on the first time this function got called to make the proper default
        /// It will also variablize the locations of the data we will be using from the system previous configured delegates
        /// declared in the xaml.
        /// </summary>
        protected void OnEMEMNamesListReady(object sender, EventArgs e)
        {
            try
            {
                // A null register passes this test; SetMasterToFromEmemNameBasedOnSelectedLevel
                // returns on null itself.
                if (CopyEMEMTimelineModel.Instance.FromRegNum != "")
                {
                    SetMasterToFromEmemNameBasedOnSelectedLevel("FromEffect_Params", CopyEMEMTimelineModel.Instance.FromRegNum);
                }
                if (CopyEMEMTimelineModel.Instance.ToRegNum != "")
                {
                    SetMasterToFromEmemNameBasedOnSelectedLevel("ToEffect_Params", CopyEMEMTimelineModel.Instance.ToRegNum);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unsubscribes from List Configs that builds the the timeline tree structures
        /// and instructing them to no longer notify changes
        /// </summary>
        private void UnSubscribeToLevelSubLevelList()
        {
            try
            {
                foreach (EMemLevel level in SystemResources.Frame.Levels)
                {
                    level.SubLevelList.Unsubscribe();
                    level.DefinableSubLevelList.Unsubscribe();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Subscribes to "property updated" communication of all sub lists
        /// so that we may keep the UI in sync with the controller's data model
        /// </summary>
        private bool SubscribeSubLevelsDelegatePropertyChanged()
        {
            /////
            // EMEM Timelines
            //
            ///  *********STANDARD EMEM SUBLEVELS********** ///
            ////////// NON-DefinableSubLevelList //////////////
            /////  GPureList PropertyChanged  ///
            /////  PBUSPureList PropertyChanged  ///
            /////  AuxPureList PropertyChanged  ///
            /////  IStorePureList PropertyChanged  ///
            /////  DevPureList PropertyChanged  ///
            /////  BkgdGenPureList PropertyChanged  ///
            /////  DVEPureList PropertyChanged  ///
            /////  MacrosPureList PropertyChanged  ///
            /////  RMemPureList PropertyChanged  ///
            /////  MatchDefPureList PropertyChanged  ///
            /////  SetDefPureList PropertyChanged  ///
            /////  BusLinkPureList PropertyChanged  ///
            /////  CameraSrcPureList PropertyChanged  ///
            /////  CuesPureList PropertyChanged  ///
            ////////////////////////////////////////////////////


            /////// NON-DefinableSubLevelList /////////////////
            /////// MEn Listings
            /////  ME1PartPureList PropertyChanged  ///
            /////  ME1ABPureList PropertyChanged  ///
            /////  ME1PGMPureList PropertyChanged  ///
            /////  ME1U1U2PureList PropertyChanged  ///
            /////  ME1TransitionPureList PropertyChanged  ///
            /////  ME1WipePureList PropertyChanged  ///
            /////  ME1KeyerPureList PropertyChanged  ///
            /////  ME1KeyWipesPureList PropertyChanged  ///
            /////  ME1iDPMPureList PropertyChanged  ///
            /////  ME2PartPureList PropertyChanged  ///
            /////  ME2ABPureList PropertyChanged  ///
            /////  ME2PGMPureList PropertyChanged  ///
            /////  ME2U1U2PureList PropertyChanged  ///
            /////  ME2TransitionPureList PropertyChanged  ///
            /////  ME2WipePureList PropertyChanged  ///
            /////  ME2KeyerPureList PropertyChanged  ///
            /////  ME2KeyWipesPureList PropertyChanged  ///
            /////  ME2iDPMPureList PropertyChanged  ///
            /////  ME3PartPureList PropertyChanged  ///
            /////  ME3ABPureList PropertyChanged  ///
            /////  ME3PGMPureList PropertyChanged  ///
            /////  ME3U1U2PureList PropertyChanged  ///
            /////  ME3TransitionPureList PropertyChanged  ///
            /////  ME3WipePureList PropertyChanged  ///
            /////  ME3KeyerPureList PropertyChanged  ///
            /////  ME3KeyWipesPureList PropertyChanged  ///
            /////  ME3iDPMPureList PropertyChanged  ///
            /////  ME4PartPureList PropertyChanged  ///
            /////  ME4ABPureList PropertyChanged  ///
            /////  ME4PGMPureList PropertyChanged  ///
            /////  ME4U1U2PureList PropertyChanged  ///
            /////  ME4TransitionPureList PropertyChanged  ///
            /////  ME4WipePureList PropertyChanged  ///
            /////  ME4KeyerPureList PropertyChanged  ///
            /////  ME4KeyWipesPureList PropertyChanged  ///
            /////  ME4iDPMPureList PropertyChanged  ///
            /////  PGMPartPureList PropertyChanged  ///
            /////  P2PartPureList PropertyChanged  ///
            /////  P3PartPureList PropertyChanged  ///
            /////  eDPMGlobalPureList PropertyChanged? ///
            /////  eDPMPartPureList PropertyChanged  ///
            /////  eDPMABPureList PropertyChanged  ///
            /////  eDPMPGMPureList PropertyChanged  ///
            /////  eDPMU1U2PureList PropertyChanged  ///
            /////  eDPMTransitionPureList PropertyChanged  ///
            /////  eDPMWipePureList PropertyChanged  ///
            /////  eDPMKeyerPureList PropertyChanged  ///
            /////  eDPMKeyWipesPureList PropertyChanged  ///
            /////  eDPMiDPMPureList PropertyChanged  ///
            //////  DefinableSubLevelList/////
            /////  ME1GlobalPureList PropertyChanged  ///
            /////  ME2GlobalPureList PropertyChanged  ///
            /////  ME3GlobalPureList PropertyChanged  ///
            /////  PGMGlobalPureList PropertyChanged  ///
            /////  P2GlobalPureList PropertyChanged  ///
            /////  P3GlobalPureList PropertyChanged  ///
            //////////////////////////////////////////////////////

            bool isSuccess = false;
            try
            {
                foreach (Devices.ListSubLevel.SubLevelListDispItem i in CopyEMEMTimelineModel.Instance.MasterSubLevelList)
                {
                    if (!i.IsDummy)
                    {
                        // EmemCopyDelegate must be a DeviceProperty. Otherwise dp is null, the
                        // catch ends the loop, and items already handled stay subscribed.
                        var dp = (i.SubLevel.EmemCopyDelegate as DeviceProperty);
                        dp.PropertyChanged += new PropertyChangedEventHandler(OnSubLevelsDelegateChanged);
                        // Becomes true on the first real item. An empty list or one with only
                        // dummies returns false, which drives the timer retry.
                        isSuccess = true;
                    }
                }

                // The first-load select-all runs only once the list had real items. Until then
                // _isFirstTimeLoad stays true for a later attempt.
                if (isSuccess && _isFirstTimeLoad)
                {
                    _isFirstTimeLoad = false;
                    foreach (Devices.ListSubLevel.SubLevelListDispItem i in CopyEMEMTimelineModel.Instance.MasterSubLevelList)
                    {
                        if (!i.IsDummy)
                        {
                            i.SubLevel.EmemCopyDelegate.Property = true;
                        }
                    }
                    foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem i in CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DefinableSubLevelList.SubLevelList)
                    {
                        i.SubLevel.EmemCopyDelegate.Property = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // Reports whether any handler was attached, even if an exception stopped the loop
            // part-way.
            return isSuccess;
        }

        /// <summary>
        /// Unsubscribes from "property updated" communication of all sub lists
        /// </summary>
        private void UnsubscribeSubLevelsDelegatePropertyChanged()
        {
            try
            {
                foreach (Devices.ListSubLevel.SubLevelListDispItem i in CopyEMEMTimelineModel.Instance.MasterSubLevelList)
                {
                    if (!i.IsDummy)
                    {
                        var dp = (i.SubLevel.EmemCopyDelegate as DeviceProperty);
                        // A new delegate instance removes the earlier one, because delegates
                        // compare equal by target and method.
                        dp.PropertyChanged -= new PropertyChangedEventHandler(OnSubLevelsDelegateChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Subscribes to "property updated" communication of all sub lists
        /// so that we may keep the UI in sync with the controller's data model
        /// </summary>
        private void SubscribeDefineSubLevelsDelegatePropertyChanged()
        {
            /////
            // EMEM Timelines
            //
            ///// NON-DefinableSubLevelList/////
            /////  GPureList PropertyChanged  ///
            /////  PGMPartPureList PropertyChanged  ///
            /////  P2PartPureList PropertyChanged  ///
            /////  P3PartPureList PropertyChanged  ///
            //////////////////////////////////////

            ////// DefinableSubLevelList/////// 
            /////  ME1GlobalPureList PropertyChanged  ///
            /////  ME2GlobalPureList PropertyChanged  ///
            /////  ME3GlobalPureList PropertyChanged  ///
            /////  PGMGlobalPureList PropertyChanged  ///
            /////  P2GlobalPureList PropertyChanged  ///
            /////  P3GlobalPureList PropertyChanged  ///
            //////////////////////////////////////////

            try
            {

                // With no source level there is nothing to attach to. The method then does
                // nothing.
                if (CopyEMEMTimelineModel.Instance.MasterFromEMemLevel != null)
                {
                    // ItemList must be this collection type. Any other type gives null, and the
                    // loop's exception is only logged.
                    ObservableCollection<Devices.ListDefinableSubLevel.SubLevelListDispItem> subLevelList =
                        CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DefinableSubLevelList.ItemList
                            as ObservableCollection<Devices.ListDefinableSubLevel.SubLevelListDispItem>;

                    foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem i in subLevelList)
                    {
                        var dp = (i.SubLevel.EmemCopyDelegate as DeviceProperty);
                        dp.PropertyChanged += new PropertyChangedEventHandler(OnSubLevelsDelegateChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unsubscribes to "property updated" communication of all sub lists
        /// </summary>
        private void UnsubscribeDefineSubLevelsDelegatePropertyChanged()
        {
            try
            {
                if (CopyEMEMTimelineModel.Instance.MasterFromEMemLevel != null)
                {
                    ObservableCollection<Devices.ListDefinableSubLevel.SubLevelListDispItem> subLevelList =
                        CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DefinableSubLevelList.ItemList
                            as ObservableCollection<Devices.ListDefinableSubLevel.SubLevelListDispItem>;

                    foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem i in subLevelList)
                    {
                        var dp = (i.SubLevel.EmemCopyDelegate as DeviceProperty);
                        dp.PropertyChanged -= new PropertyChangedEventHandler(OnSubLevelsDelegateChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Should occur at that start when odering the controller to
        /// send out the configuration.
        /// </summary>
        private void SubscribeToPBusDeviceConfig()
        {
            foreach (PBus2Device pbusdev in SystemResources.Frame.PBus2Devices)
            {
                // There is no try block here. A null from the cast throws to the caller, whose
                // catch skips its remaining steps.
                INotifyPropertyChanged pBus2ConfigInfoDID = pbusdev.PBus2ConfigInfoDID as INotifyPropertyChanged;
                pBus2ConfigInfoDID.PropertyChanged += new PropertyChangedEventHandler(OnPbusDeviceEnabledPropertyChanged);
            }

            // Both the device slots and the device configs are watched, because the PBus name
            // comes from the pair.
            foreach (PBusII pbusdev in SystemResources.Frame.PBus2DeviceConfigs)
            {
                INotifyPropertyChanged pBus2ConfigInfoDID = pbusdev.DeviceName as INotifyPropertyChanged;
                pBus2ConfigInfoDID.PropertyChanged += new PropertyChangedEventHandler(OnPbusDeviceEnabledPropertyChanged);
            }
        }

        private void UnSubscribeToPBusDeviceConfig()
        {
            foreach (PBus2Device pbusdev in SystemResources.Frame.PBus2Devices)
            {
                INotifyPropertyChanged pBus2ConfigInfoDID = pbusdev.PBus2ConfigInfoDID as INotifyPropertyChanged;
                pBus2ConfigInfoDID.PropertyChanged -= new PropertyChangedEventHandler(OnPbusDeviceEnabledPropertyChanged);
            }

            foreach (PBusII pbusdev in SystemResources.Frame.PBus2DeviceConfigs)
            {
                INotifyPropertyChanged pBus2ConfigInfoDID = pbusdev.DeviceName as INotifyPropertyChanged;
                pBus2ConfigInfoDID.PropertyChanged -= new PropertyChangedEventHandler(OnPbusDeviceEnabledPropertyChanged);
            }
        }

        private void OnPbusDeviceEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to a PBus device ID or device name re-filters the sublevel list, since
            // those names feed the filters.
            UpdateSubLevelList();
        }

        /// <summary>
        /// Refreshes the subLevel list views.
        /// Used to update the subLevel list if a system configuration
        /// change occurs on this page.
        /// Current PBUS alias names preferred over
        /// names in the document.
        /// This is one of the delegate locations that
        /// should be updated this method is used in the
        /// Frame_InformationReady method everytime system-
        /// related data is received from controller.
        /// </summary>
        private void UpdateSubLevelList()
        {
            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())//If this is called from a dispatcher thread, "Dispatcher.CheckAccess" will return "true"
            {
                // Re-posts itself at Send priority, ahead of other queued work, so the refresh
                // runs on the UI thread.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new GenericDelegateCallBack(UpdateSubLevelList));
                return;
            }
            else
            {
                // View is null until the source has a collection attached. Refreshing before then
                // is skipped.
                if (this._masterSubLevelListSource != null && 
                    null != this._masterSubLevelListSource.View)
                {
                    
                    _masterSubLevelListSource.View.Refresh();
                }
            }
        }

        /// <summary>
        /// Called when a sublevel "subscribed" value has toggled.
        /// 
        /// Creates update synchronization between the UI and data model.
        /// We seem to need this to force an update to the filtered property
        /// for our comobobox.
        /// </summary>
        private void OnSubLevelsDelegateChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only the flip matters, not the value: each change leaves it different from
                // before.
                CopyEMEMTimelineModel.Instance.IncludeAllSubsToggleUpdate =
                    !CopyEMEMTimelineModel.Instance.IncludeAllSubsToggleUpdate;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Simulate delegate call to set Defaults and Enabled MEs.
        /// This have occur after the systemResources.Frame have the information already and MesMaster is fully loaded
        /// </summary>
        private void OnEDPMEMEMListReady(object sender, EventArgs e)
        {
            try
            {
                // Both empty and null registers are skipped, leaving that side's name unchanged.
                if (CopyEMEMTimelineModel.Instance.FromRegNum != "" && CopyEMEMTimelineModel.Instance.FromRegNum != null)
                {
                    SetMasterToFromEmemNameBasedOnSelectedLevel("FromEffect_Params", CopyEMEMTimelineModel.Instance.FromRegNum);
                }
                if (CopyEMEMTimelineModel.Instance.ToRegNum != "" && CopyEMEMTimelineModel.Instance.ToRegNum != null)
                {
                    SetMasterToFromEmemNameBasedOnSelectedLevel("ToEffect_Params", CopyEMEMTimelineModel.Instance.ToRegNum);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Determines the currently selected ME tree button
        /// of the FROM tree.
        /// </summary>
        private SharedEnums.eEMemLevels GetLevelFromSrcButton()
        {
            try
            {
                // The first checked button wins. PGM is tested before ME4, so if both were checked
                // PGM would be returned.
                if (FromME1Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me1EMEM;
                }

                if (FromME2Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me2EMEM;
                }

                if (FromME3Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me3EMEM;
                }

                if (FromPGMPri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.pinpEMEM;
                }

                if (FromME4Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me4EMEM;
                }

                if (FromEdpmPri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.edpmEMEM0;
                }

                if (FromME1Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me1TwinEMEM;
                }

                if (FromME2Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me2TwinEMEM;
                }

                if (FromME3Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me3TwinEMEM;
                }

                if (FromPGMSec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.pinpTwinEMEM;
                }

                if (FromME4Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me4TwinEMEM;
                }
                if (FromEdpmSec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.edpmEMEM1;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // Also the result when no button is checked or a check throws, so an empty tree still
            // yields me1EMEM.
            return SharedEnums.eEMemLevels.me1EMEM;
        }

        /// <summary>
        /// Determines the currently selected ME tree button
        /// of the TO tree.
        /// </summary>
        private SharedEnums.eEMemLevels GetLevelToSrcButton()
        {
            try
            {
                // Same order and default as the From tree. Copy and Undo send this value as toSrc.
                if (ToME1Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me1EMEM;
                }

                if (ToME2Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me2EMEM;
                }

                if (ToME3Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me3EMEM;
                }

                if (ToPGMPri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.pinpEMEM;
                }

                if (ToME4Pri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me4EMEM;
                }

                if (ToEdpmPri_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.edpmEMEM0;
                }

                if (ToME1Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me1TwinEMEM;
                }

                if (ToME2Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me2TwinEMEM;
                }

                if (ToME3Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me3TwinEMEM;
                }

                if (ToPGMSec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.pinpTwinEMEM;
                }

                if (ToME4Sec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.me4TwinEMEM;
                }
                if (ToEdpmSec_Button.IsChecked == true)
                {
                    return SharedEnums.eEMemLevels.edpmEMEM1;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return SharedEnums.eEMemLevels.me1EMEM;
        }


         /// <summary>
         /// Sets the CopyEMEMTimelineModel.MasterFromEMemLevel
         /// Goes through it level-by-level from the top to make sure it's 
         /// 1) enabled and 2) it exists before using it.
         /// </summary>
         private void AutoSelectIsEnabledMESource()
         {
         
             try
            {
               
                bool isEnabled = false;
                // A null MasterME counts as disabled and triggers the search below.
                if (CopyEMEMTimelineModel.Instance.Source.MasterME != null)
                {
                    isEnabled =Convert.ToBoolean(CopyEMEMTimelineModel.Instance.Source.MasterME.IsEnabled.Property);
                }

                // An enabled current source is kept as it is; only a disabled or missing one is
                // replaced.
                if (!isEnabled)
                {
                    // The first enabled ME in the frame's ME order becomes the source.
                    foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
                    {
                        if (Convert.ToBoolean(mixEffect.IsEnabled.Property))
                        {
                            int effectLevel;
                            // GetMEID maps the ME's DID to the index used for the Levels lookup
                            // below.
                            CPLHelper.GetMEID(mixEffect.DID, out effectLevel, true);

                            CopyEMEMTimelineModel.Instance.MasterFromEMemLevel = 
                                SystemResources.Frame.Levels[effectLevel];

                            return;
                        }
                    }

                    /* If no ME is enabled then eDPMEMEM */
                    if (Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))
                    {//Look for eDPMEMEM
                        // Only the first eDPM is considered. When it is off as well, the source
                        // level becomes null; Copy and Undo check for that before sending.
                        CopyEMEMTimelineModel.Instance.MasterFromEMemLevel =
                            SystemResources.Frame.Levels[(int)SharedEnums.eEMemLevels.edpmEMEM0];
                    }
                    else
                    {
                        //Set the MasterSourceME to zero if eDPM isn't on.
                        CopyEMEMTimelineModel.Instance.MasterFromEMemLevel = null;
                    }
                }               
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the CopyEMEMTimelineModel.MasterToEMemLevel to the first enabled ME
        /// Goes through it level-by-level from the top to make sure it's 
        /// 1) enabled and 2) it exists before using it.
        /// </summary>
        private void AutoSelectIsEnabledMEDest()
        {
            try
            {
                bool isEnabled = false;
                if (CopyEMEMTimelineModel.Instance.Dest.MasterME != null)
                {
                    isEnabled = Convert.ToBoolean(CopyEMEMTimelineModel.Instance.Dest.MasterME.IsEnabled.Property);
                }

                if (!isEnabled)
                {
                    foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
                    {
                        if (Convert.ToBoolean(mixEffect.IsEnabled.Property))
                        {
                            int effectLevel;
                            CPLHelper.GetMEID(mixEffect.DID, out effectLevel, true);

                            // Same search as for the source: first enabled ME, then the first
                            // eDPM, then null.
                            CopyEMEMTimelineModel.Instance.MasterToEMemLevel =
                                SystemResources.Frame.Levels[effectLevel];

                            return;
                        }
                    }

                    /* If no ME is enabled then eDPMEMEM */
                    if (Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))
                    {
                        //Look for eDPMEMEM
                        CopyEMEMTimelineModel.Instance.MasterToEMemLevel =
                            SystemResources.Frame.Levels[(int)SharedEnums.eEMemLevels.edpmEMEM0];
                    }
                    else
                    {
                        //Set the MasterDestME to zero if eDPM isn't on.
                        CopyEMEMTimelineModel.Instance.MasterToEMemLevel = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Call SubscribeSubLevelsDelegatePropertyChanged again
        /// until it's successful.
        /// 
        /// Only when it's successful does it unsubscribe.
        /// This is a temporary fix to handle delay when we loc in flex2 the SubLevelList sometimes arrive late.
        /// </summary>
        private void SubscribeToTimerClock()
        {
            try
            {
                _timerClock = new System.Windows.Threading.DispatcherTimer();
                // 200 ms. DispatcherTimer ticks on the UI thread, so the tick cannot run while the
                // constructor is still running.
                _timerClock.Interval = TimeSpan.FromSeconds(.2);
                _timerClock.Tick += new EventHandler(TimerClock_Tick);
                _timerClock.Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clean up timer for this page.
  		/// This is a temporary fix to handle delay when we loc in flex2 the SubLevelList sometimes arrive late.
        /// </summary>
        private void UnsubscribeFromTimerClock()
        {
            try
            {
                // Stop comes before detaching the tick. The field is then nulled, so a second call
                // throws on null and is only logged.
                _timerClock.Stop();
                _timerClock.Tick -= new EventHandler(TimerClock_Tick);
                _timerClock = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Continuously poll to see if SubLevelList has arrived
  		/// This is a temporary fix to handle delay when we loc in flex2 the SubLevelList sometimes arrive late.
        /// </summary>
        private void TimerClock_Tick(object sender, EventArgs e)
        {
            try
            {
                // Acts only when the constructor's subscription found no real sublevel.
                if (!_isInitialSubscribeSubLevelsDelegateSuccess)
                {
                    SubscribeSubLevelsDelegatePropertyChanged();
       	            SubscribeDefineSubLevelsDelegatePropertyChanged();
                    // The timer is stopped after this one retry, whatever the retry returns.
                    UnsubscribeFromTimerClock();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        #region copySwapSubLevelEvents
        /// <summary>
        /// Sets the masterTo and From name strings to alias names 
        /// when doing a copy between two levels of the same ME type.
        /// </summary>
        /// <remarks>
        /// CopyEMEMTimelineModel.MasterFromEMemName
        /// and CopyEMEMTimelineModel.MasterToEMemName
        /// ~Note some contain the subset: Be sure to do the full-length strings first.
        /// 
        /// To properly clean dispatcher unhandled exceptions running this method
        /// surround output paramters in a null if's
        /// 
        /// Do NOT undo mastersublevellist filtering events, so don't use BeginDispatcherInvoke.
        /// 
        /// </remarks>
        private void SetMasterToFromEMEMName(String name)
        {
            try
            {
                // The whole body runs only when a From name is set. With none, the To name is not
                // refreshed either.
                Int32 pos = 0;
                /* Grab alias names from the EMEM Effect locations */
                if (CopyEMEMTimelineModel.Instance.MasterFromEMemName != null)
                {
                    // Only the eDPM tree buttons have "Edpm" in their name, so the name decides
                    // which list is read.
                    if (name.Contains("Edpm"))
                    {
                        ObservableCollection<ListEmemName.EmemNameItem> ememNameList =
                            SystemResources.Frame.EDPMEMEMNameList.ItemList
                            as ObservableCollection<ListEmemName.EmemNameItem>;

                        // "From" is tested first. No To button name contains "From", and matching
                        // is case-sensitive, so the order is unambiguous.
                        if (name.Contains("From"))
                        {
                            if (CopyEMEMTimelineModel.Instance.MasterFromEMemName != null)
                            {
                                // List positions are taken to equal register numbers. A register
                                // beyond the list throws here, and the name stays unchanged.
                                pos = Convert.ToInt32(CopyEMEMTimelineModel.Instance.MasterFromEMemName.RegisterID);
                                CopyEMEMTimelineModel.Instance.MasterFromEMemName = ememNameList[pos];
                            }
                        }
                        else if (name.Contains("To"))
                        {
                            if (CopyEMEMTimelineModel.Instance.MasterToEMemName != null)
                            {
                                pos = Convert.ToInt32(CopyEMEMTimelineModel.Instance.MasterToEMemName.RegisterID);
                                CopyEMEMTimelineModel.Instance.MasterToEMemName = ememNameList[pos];
                            }
                        }
                    }
                    else
                    {
                        ObservableCollection<ListEmemName.EmemNameItem> ememNameList =
                        SystemResources.Frame.ListCollection.EMEMNames.ItemList
                        as ObservableCollection<ListEmemName.EmemNameItem>;

                        if (name.Contains("From"))
                        {
                            if (CopyEMEMTimelineModel.Instance.MasterFromEMemName != null)
                            {
                                pos = Convert.ToInt32(CopyEMEMTimelineModel.Instance.MasterFromEMemName.RegisterID);
                                CopyEMEMTimelineModel.Instance.MasterFromEMemName = ememNameList[pos];
                            }
                        }
                        else if (name.Contains("To"))
                        {
                            if (CopyEMEMTimelineModel.Instance.MasterToEMemName != null)
                            {
                                pos = Convert.ToInt32(CopyEMEMTimelineModel.Instance.MasterToEMemName.RegisterID);
                                CopyEMEMTimelineModel.Instance.MasterToEMemName = ememNameList[pos];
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
        #endregion copySwapSubLevelEvents


        #region SubLevelView Events
        #region Radio Button Modification Events
        /// <summary>
        ///  This method changes which ME timeline button is selected in the data model's 
        ///  "From" tree which in turn updates the UI. Resets things.
        /// </summary>
        private void OnFromMESelect(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button button = sender as MMS_Toggle_Button;

                if (button.IsChecked == true)
                 {
                    return;
                }
                //At this point we had to modified the delegate we are using to
                //filter the ListView, this delegate was used also for filtering the transition or zoomTransitionCurve ComboBox
                //but since it deals now with the EmemCopyDelegate we don't have a way to control or make this delegate to filter both scenario
                //for any disadvantage follow this path we do have a potential localize problem at the point of filter for the ComboBoxes
                //To get a proper base of how things should work look at the ZoomTransitionTimelie class.

                /* Unsubscribe from previously updated delegates */
                this.UnsubscribeSubLevelsDelegatePropertyChanged();//required to unsubscribe now in here in order to remove the proper delegate
                // Both unsubscribes read the level that is still selected. They must run before
                // MasterFromEMemLevel is reassigned, or the old level's items keep this handler.
                this.UnsubscribeDefineSubLevelsDelegatePropertyChanged();

                /* Change MasterFromEMemName depending on what's been pressed */
                CopyEMEMTimelineModel.Instance.MasterFromEMemLevel = 
                    button.Tag as Devices.EMemLevel;

                /* Subscribe to generate appropriate delegates */
                this.SubscribeSubLevelsDelegatePropertyChanged();
                // These subscriptions read the newly assigned level, so they must follow the
                // assignment.
                this.SubscribeDefineSubLevelsDelegatePropertyChanged();

                /* Unduing a copy allowed for versus the current state of the UI */
                CopyEMEMTimelineModel.Instance.IsUndoEnabled = false;

                /* Refresh any active filters */
                _masterDefinableSubLevelListSource.View.Refresh();
                // Both views are refreshed because their filters compare against the destination
                // level's lists.
                _masterSubLevelListSource.View.Refresh();

                // Re-reads the register name from the list that matches the new button, using the
                // button's name to pick the side.
                SetMasterToFromEMEMName(button.Name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method changes which ME button is selected both in the UI as in the data model's 
        /// "To" - UI "Parameter" string for the tree.
        /// </summary>
        private void OnToMESelect(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button button = sender as MMS_Toggle_Button;
                // Each tree button carries its EMemLevel in Tag. A button without one yields null,
                // which then becomes the destination level.
                Devices.EMemLevel level = button.Tag as Devices.EMemLevel;
                /* Detect a change before executing on it */
                if (level != CopyEMEMTimelineModel.Instance.MasterToEMemLevel)
                {
                    /* Change MasterToEMemName depending on what's been pressed */
                    CopyEMEMTimelineModel.Instance.MasterToEMemLevel =
                        button.Tag as Devices.EMemLevel;

                    /* Unduing a copy allowed for versus the current state of the UI */
                    CopyEMEMTimelineModel.Instance.IsUndoEnabled = false;
                }
                // Refreshed even when the level did not change. The filters depend on
                // MasterToEMemLevel, so a real change needs both views re-filtered.
                _masterSubLevelListSource.View.Refresh();
                _masterDefinableSubLevelListSource.View.Refresh();
                SetMasterToFromEMEMName(button.Name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Radio Button Modification Events

        /// <summary>
        /// Toggles SubLevels delegates and syncs the Include All Button based on the status of all sublevels.
        /// 
        /// There is special handling for preferring U1 or displaying U1/U2..if for some reason
        /// they are subscribed differently. No ideal case for this, but it's the best compromise.
        /// </summary>
        private void OnSubLevels_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tag must hold the sublevel's DeviceProperty. Any other control or tag fails on
                // the next line and the click is only logged.
                CustomControls.MMS_Check_Box control = sender as CustomControls.MMS_Check_Box;
                DeviceProperty dp = control.Tag as DeviceProperty;
                // IsChecked is a nullable bool. Negating null gives null, so an indeterminate box
                // stores null.
                dp.Property = !control.IsChecked;

                /* If it's U1 / U2 and they don't match, then toggle U2 */
                if (control.Value.CompareTo("U1/U2") == 0)
                {
                    // The paired U2 entry is addressed with a DID 16 below this one. For example,
                    // a DID of 48 addresses 32, with the same PID.
                    SharedEnums.E_DID secondlevel = ((SharedEnums.E_DID)((int)dp.DID - 16));
                    DeviceProperty dp2 =
                        new DeviceProperty(dp.PID, secondlevel);
                    dp2.Property = !(control.IsChecked);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies selected sublevel(s) from FROM to the TO.
        /// Does this via works actually process.
        ///
        /// If more than one sublevel is selected it's important
        /// to make note which sublevels have been selected and operations
        /// that affect them.
        /// 
        /// The state of the additional copy operations options are pinned to 
        /// the group of sublevels that are being copied when the main
        /// copy operation button is pressed.
        /// 
        /// Therefore the user may press the main copy operation button only before
        /// adding new sublevels.
        /// 
        /// If the user does choose to add more sublevels, they should be aware that
        /// the state of the additional copy ops are reset to all off, and
        /// if the newly selected sublevels is copied they will be copied atomically.
        /// </summary>
        private void OnCopy_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set when at least one real sublevel or any definable sublevel is selected.
                bool hasBeenChecked = false;

                /* Check if processing of copy using sublevels required. */
                foreach (Devices.ListSubLevel.SubLevelListDispItem sublevelItem in CopyEMEMTimelineModel.Instance.MasterSubLevelList)
                {
                    if (!sublevelItem.IsDummy)
                    {
                        if (Convert.ToBoolean(sublevelItem.SubLevel.EmemCopyDelegate.Property) == true)
                        {
                            hasBeenChecked = true;
                            break;
                        }
                    }
                }
                // This scan runs even when the first loop already found a selection, because each
                // break leaves only its own loop.
                foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem definablesublevelItem in CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DefinableSubLevelList.SubLevelList)
                {
                    if (Convert.ToBoolean(definablesublevelItem.SubLevel.EmemCopyDelegate.Property) == true)
                    {
                        hasBeenChecked = true;
                        break;
                    }
                }

                /* If at least one sublevel checked copy is valid */
                if (hasBeenChecked)
                {
                    /* Ensure initialization before calling the command. */
                    if (CopyEMEMTimelineModel.Instance.MasterFromEMemLevel != null &&
                        CopyEMEMTimelineModel.Instance.MasterToEMemLevel != null)
                    {
                        /* Data necessary for the send */
                        SharedEnums.E_DID fromDID =
                            CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DID;

                        SharedEnums.E_DID toDID =
                            CopyEMEMTimelineModel.Instance.MasterToEMemLevel.DID;

                        // Convert.ToInt32 turns a null register string into 0 but throws on an
                        // empty one. The catch then logs it, nothing is sent and undo stays as it
                        // was.
                        Int32 fromRegNum =
                            Convert.ToInt32(CopyEMEMTimelineModel.Instance.FromRegNum);

                        Int32 toRegNum =
                            Convert.ToInt32(CopyEMEMTimelineModel.Instance.ToRegNum);

                        // The enum is sent as its underlying integer. When no From button is
                        // checked, this is me1EMEM's value.
                        Int32 fromSrc =
                            Convert.ToInt32(GetLevelFromSrcButton());

                        Int32 toSrc =
                            Convert.ToInt32(GetLevelToSrcButton());

                        // Always level copy, value 1. kTimelineMEPartitionSublevelCopy is not used
                        // on this page.
                        Int32 copyOps =
                            Convert.ToInt32(E_TimelineCopySwapOptions.kTimelineMEPartitionLevelCopy);

                        // The argument order is fixed by the Copy signature. Undo below sends the
                        // same set in the same order.
                        SystemResources.Frame.CopySwapTimeline.Copy(
                            fromDID,
                            toDID,
                            fromRegNum,
                            toRegNum,
                            fromSrc,
                            toSrc,
                            copyOps);

                        // Reached only when Copy returned without throwing.
                        CopyEMEMTimelineModel.Instance.IsUndoEnabled = true;
                    }
                }
                else
                {
                    //Display user a modal message that they need to check one or more sublevels to copy
                    Dialog_Box promptMessage =
                        new Dialog_Box(
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Timeline/Message/RequireSublevelForCopy").InnerText,
                        MessageBoxButton.OK);

                    // Owner and Topmost keep the message above the main window. ShowDialog blocks
                    // until the user dismisses it.
                    promptMessage.messageTextBox.FontSize = 14;
                    promptMessage.MMS_Icon = CustomControls.DialogBoxIcon.Info;
                    promptMessage.Owner = App.Current.MainWindow;
                    promptMessage.Topmost = true;
                    promptMessage.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Undo the copy operation in the Store.
        ///
        /// This a one deep undo feature. It does not undo until the
        /// bus comes back.
        /// 
        /// </summary>
        private void OnUndo_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                /* Ensure initialization before calling the command. */
                if (CopyEMEMTimelineModel.Instance.MasterFromEMemLevel != null &&
                    CopyEMEMTimelineModel.Instance.MasterToEMemLevel != null)
                {
                    /* Data necessary for the send */
                    SharedEnums.E_DID fromDID =
                        CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DID;

                    SharedEnums.E_DID toDID =
                        CopyEMEMTimelineModel.Instance.MasterToEMemLevel.DID;

                    Int32 fromRegNum =
                        Convert.ToInt32(CopyEMEMTimelineModel.Instance.FromRegNum);

                    Int32 toRegNum =
                        Convert.ToInt32(CopyEMEMTimelineModel.Instance.ToRegNum);

                    Int32 fromSrc =
                        Convert.ToInt32(GetLevelFromSrcButton());

                    Int32 toSrc =
                        Convert.ToInt32(GetLevelToSrcButton());

                    Int32 copyOps =
                        Convert.ToInt32(E_TimelineCopySwapOptions.kTimelineMEPartitionLevelCopy);

                    // Same arguments and copy option as OnCopy_Clicked, rebuilt at the time of the
                    // click.
                    SystemResources.Frame.CopySwapTimeline.Undo(
                        fromDID,
                        toDID,
                        fromRegNum,
                        toRegNum,
                        fromSrc,
                        toSrc,
                        copyOps);

                    // Undo builds its arguments from the current levels, registers and buttons,
                    // not from the last copy. This is why a level change elsewhere turns undo off.
                    CopyEMEMTimelineModel.Instance.IsUndoEnabled = false;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Use a custom GUI built keypad to id which EMEM reg to copy 
        /// from using special copy ops.
        /// </summary>
        public void OnFromRegister_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group parameter_Group = sender as Parameter_Group.MMS_Parameter_Group;
                string inputRegMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Timeline/EnterSourceRegister").InnerText;
                _keypad.HeaderMsg = inputRegMessage;
                // The one keypad serves both groups. Tag records which group to update when Enter
                // is pressed.
                _keypad.Tag = parameter_Group;
                // An empty field or the "---" placeholder opens the keypad at 0.
                if (parameter_Group.Field1 != "" && parameter_Group.Field1 != "---")
                {
                    // Convert.ToUInt32 throws for negative or non-numeric text. The catch then
                    // skips ShowDialog, so the keypad does not open.
                    _keypad.Input = Convert.ToUInt32(parameter_Group.Field1);
                }
                else
                {
                    _keypad.Input = Convert.ToUInt32(0);
                }
                // Modal: returns once the Enter or Cancel handler collapses the keypad.
                _keypad.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Use a custom GUI built keypad to id which EMEM reg to copy 
        /// to using special copy ops.
        /// </summary>
        public void OnToRegister_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group parameter_Group = sender as Parameter_Group.MMS_Parameter_Group;
                string inputRegMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Timeline/EnterDestinationRegister").InnerText;
                _keypad.HeaderMsg = inputRegMessage;
                _keypad.Tag = parameter_Group;
                // Same rules as the From group: empty or "---" starts at 0, and unparsable text
                // stops the keypad from opening.
                if (parameter_Group.Field1 != "" && parameter_Group.Field1 != "---")
                {
                    _keypad.Input = Convert.ToUInt32(parameter_Group.Field1);
                }
                else
                {
                    _keypad.Input = Convert.ToUInt32(0);
                }
                _keypad.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggle the Include All Subs Button.
        /// 
        /// We don't actually change the state of the button here rather we 
        /// simply turn the delegates on or off which trigger the button to be updated?.
        /// 
        /// !!!This looks like it forces the button to update. Probably not very threadsafe. 
        /// Could also be a hardcore quick-fix for some obscure bug.
        /// 
        /// Bug Note: When pressing somewhere on
        /// the controls and key drag off and release, it also
        /// triggers/seems to be registered as a proper key press
        /// can't figure out why this is occuring at the moment.
        /// </summary>
        public void OnIncludeAllSubs_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                CustomControls.MMS_Check_Box control = sender as CustomControls.MMS_Check_Box;

                // Every real sublevel gets the inverse of the box's current state. An
                // indeterminate box gives null, which Convert.ToBoolean turns into false.
                foreach (Devices.ListSubLevel.SubLevelListDispItem sublevelItem in CopyEMEMTimelineModel.Instance.MasterSubLevelList)
                {
                    if (!sublevelItem.IsDummy)
                        sublevelItem.SubLevel.EmemCopyDelegate.Property = Convert.ToBoolean(!control.IsChecked);
                }

                // Definable sublevels have no dummy entries, so every one is set.
                foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem definablesublevelItem in CopyEMEMTimelineModel.Instance.MasterFromEMemLevel.DefinableSubLevelList.SubLevelList)
                {
                    definablesublevelItem.SubLevel.EmemCopyDelegate.Property = Convert.ToBoolean(!control.IsChecked);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion SubLevelView Copy Events

        #region *****SETUP EDPM/ME CLASS****

        /// <summary>
        /// Helper to make legends make sense
        /// This method is called from the setup of the ListView Register delegate and is called every time there is an inconming registry update.
        /// </summary>
        /// <param name="name">The string should have which one of the goups we are trying to sync. "FromEffect_Params" or "ToEffect_Params".</param>
        /// <param name="regNumStr">The register string we are supposed to name.</param>
        private void SetMasterToFromEmemNameBasedOnSelectedLevel(String name, String regNumStr)
        {
            try
            {
                //First we have to filter if the current selected value is a valid EDPMEM or not. In this way we can know for sure
                //which list is the one we are supposed to use to get the valid data.
                MMS_Toggle_Button firstEdpmTgt = this.FindName("FromEdpmPri_Button") as MMS_Toggle_Button;
                MMS_Toggle_Button secondEdpmTgt = this.FindName("ToEdpmPri_Button") as MMS_Toggle_Button;
                MMS_Toggle_Button firstEdpmTgt1 = this.FindName("FromEdpmSec_Button") as MMS_Toggle_Button;
                MMS_Toggle_Button secondEdpmTgt1 = this.FindName("ToEdpmSec_Button") as MMS_Toggle_Button;
                bool isEDPMRegs = false;//flag used to know what list we need to setup
                // If any of the four buttons is missing, the method returns without touching
                // either name.
                if (firstEdpmTgt != null && secondEdpmTgt != null && firstEdpmTgt1 != null && secondEdpmTgt1 != null)
                {
                    if (name == "FromEffect_Params")
                    {
                        // Either the primary or the secondary eDPM button selects the eDPM name
                        // list for this side.
                        if (firstEdpmTgt.IsChecked == true || firstEdpmTgt1.IsChecked == true)
                        {
                            isEDPMRegs = true;
                        }
                    }
                    else if (name == "ToEffect_Params")
                    {
                        if (secondEdpmTgt.IsChecked == true || secondEdpmTgt1.IsChecked == true)
                        {
                            isEDPMRegs = true;
                        }
                    }
                }
                else
                {
                    return; //if we didn't find the proper buttons we just get out.
                }
                // An unset register leaves the names as they are.
                if (regNumStr == "" || regNumStr == null) return;
                // A non-numeric string throws here, and the catch leaves the names unchanged.
                int regNum = Convert.ToInt32(regNumStr);

                if (isEDPMRegs == true)
                {
                    ObservableCollection<ListEmemName.EmemNameItem> ememNameList =
                            SystemResources.Frame.EDPMEMEMNameList.ItemList
                            as ObservableCollection<ListEmemName.EmemNameItem>;

                    if (ememNameList.Count != 0)
                    {
                        //Setup for the source group.
                        if (name == "FromEffect_Params")
                        {
                            // Registers outside the list are ignored. With 100 names loaded,
                            // register 150 leaves the name as it was.
                            if (regNum < ememNameList.Count)
                            {
                                CopyEMEMTimelineModel.Instance.MasterFromEMemName = ememNameList[regNum];
                            }
                        }//Setup for the destination group: "ToEffect_Params"
                        else if (name == "ToEffect_Params")
                        {
                            if (regNum < ememNameList.Count)
                            {
                                CopyEMEMTimelineModel.Instance.MasterToEMemName = ememNameList[regNum];
                            }
                        }
                    }
                }
                else
                {
                    ObservableCollection<ListEmemName.EmemNameItem> ememNameList =
                        SystemResources.Frame.ListCollection.EMEMNames.ItemList
                        as ObservableCollection<ListEmemName.EmemNameItem>;

                    if (ememNameList.Count != 0)
                    {
                        //Setup for the source group.
                        if (name == "FromEffect_Params")
                        {
                            if (regNum < ememNameList.Count)
                            {
                                CopyEMEMTimelineModel.Instance.MasterFromEMemName = ememNameList[regNum];
                            }
                        }//Setup for the destination group: "ToEffect_Params"
                        else if (name == "ToEffect_Params")
                        {
                            if (regNum < ememNameList.Count)
                            {
                                CopyEMEMTimelineModel.Instance.MasterToEMemName = ememNameList[regNum];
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

        /// <summary>
        /// Event handler for changes in CurRegNum. This is a major reason for having to subscribe to 
        /// cur reg number because by changing reg numbers you should be able to see the name change without having
        /// to open and close the page.
        /// Due to the unusual instantiation of our data objects, 
        /// we can only use the same combobox used for import export for the row register
        /// setup.
        /// Refer to EMEM Timeline Properties screen to see a similar UI functionality for this
        /// combobox setup.
        /// </summary>
        void OnCurRegChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty curRegnumberSource = sender as DeviceProperty;
            // The handler detaches itself first, so only the first CurRegNum change after
            // construction is acted on.
            curRegnumberSource.PropertyChanged -= new PropertyChangedEventHandler(OnCurRegChanged);
            // A null register value changes nothing.
            if (curRegnumberSource.Property != null)
            {
                // This handler has no try block. A conversion failure propagates to whatever
                // raised the event.
                int curRegItem = Convert.ToInt32(curRegnumberSource.Property);
                ObservableCollection<ListEmemName.EmemNameItem> ememNameList =
                    SystemResources.Frame.ListCollection.EMEMNames.ItemList
                    as ObservableCollection<ListEmemName.EmemNameItem>;

                // Uses the ME name list only; the eDPM list is not consulted here.
                if (curRegItem < ememNameList.Count)
                {
                    CopyEMEMTimelineModel.Instance.MasterFromEMemName = ememNameList[curRegItem];
                }
                // FromRegNum is updated through SetDefaultReg only when the change arrives off the
                // UI thread. It is queued at Send priority.
                if (_dispatcherUIThread != null
                    && !_dispatcherUIThread.CheckAccess())
                {
                    this._dispatcherUIThread.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new SetDefaultCurRegCallBack(SetDefaultReg), curRegItem);
                }

            }
        }

        private void SetDefaultReg(int regNum)
        {
            try
            {
                // Register numbers are kept as strings in the model, as the keypad handler does.
                CopyEMEMTimelineModel.Instance.FromRegNum = regNum.ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// This method is creating the delegate we need to filter the items we are allowed to see in the ListView.
        /// this method is not doing the filtering, but only filling the delegate with the proper data.
        /// The validation items and logic for filtering is on the FilterOutSubLevelItems and FilterOutDefinableSubLevelItems
        /// methods.
        /// In here we give the FilterOutSubLevel which is the method that will filter any non valid items from the first list.
        /// In the second case we offer the FilterOutDefinableSubLevel which is the method that will filter any non valid items
        /// from the second list.
        /// </summary>
        private void FilterOutSubLevel(object sender, FilterEventArgs e)
        {
            // e.Accepted is never set and so keeps its default of true, which leaves every item in
            // the view. This filter works only through the item's selection.
            try
            {
                Devices.ListSubLevel.SubLevelListDispItem fromItems = e.Item as Devices.ListSubLevel.SubLevelListDispItem;

                System.Threading.Thread t = new System.Threading.Thread(
               delegate()
               {
                   //Solve the misorder of the filtering by filtering all at once sequencially
                   lock (this)
                   {
                       this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(()=>
                           {
                               //Filter the items we are allowed to view
                               if (!fromItems.IsDummy)
                               {
                                   bool isNotContained = false;
                                   foreach (Devices.ListSubLevel.SubLevelListDispItem item in CopyEMEMTimelineModel.Instance.MasterToEMemLevel.SubLevelList.SubLevelList)
                                   {
                                       if (!item.IsDummy)
                                       {
                                           // Names are compared as localized text. isNotContained
                                           // is set true when any real destination item has the
                                           // same name. One match is enough to keep the source
                                           // item's selection.
                                           if (this.GetItemSublevelNameToFilter(item) == this.GetItemSublevelNameToFilter(fromItems)) isNotContained = true;
                                       }
                                   }
                                   // No match means the destination level has no sublevel of that
                                   // name. The source item is unchecked so a copy does not include
                                   // it.
                                   if (!isNotContained)
                                   {
                                       fromItems.SubLevel.EmemCopyDelegate.Property = Convert.ToBoolean(false);
                                   }
                               }
                           }));
                   }
               });
                t.Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void FilterOutDefinableSubLevel(object sender, FilterEventArgs e)
        {
            // As in FilterOutSubLevel, every item stays visible because e.Accepted is left at
            // true.
            try
            {
                Devices.ListDefinableSubLevel.SubLevelListDispItem fromItems = e.Item as Devices.ListDefinableSubLevel.SubLevelListDispItem;
                bool isNotContained = false;
                foreach (Devices.ListDefinableSubLevel.SubLevelListDispItem item in CopyEMEMTimelineModel.Instance.MasterToEMemLevel.DefinableSubLevelList.SubLevelList)
                {
                    String compireLocalized = GetItemDefinableSublevelNameToFilter(item);
                    String fromLocalized = GetItemDefinableSublevelNameToFilter(fromItems);
                    // Both sides go through the same naming helper, so two definable sublevels
                    // match when their generated or configured names are equal.
                    if (compireLocalized == fromLocalized) isNotContained = true;
                }
                // This step only ever clears a selection. A later match never sets it back to
                // true.
                if (!isNotContained)
                {
                    fromItems.SubLevel.EmemCopyDelegate.Property = Convert.ToBoolean(false);
                }
            }
            catch (Exception ex)
            {
                // An exception from the naming helper lands here part-way through the loop, and
                // the item's selection is then left unchanged.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method will give the proper localized string for the item inside the ListView to be filtered.
        /// This will take the information from the items respectively and do a proper localization to help the 
        /// filter to have all the info in the proper format to be able to succeed on the filtering step. 
        /// Next is the method implementation to create such a filtering mechanism.
        /// </summary>
        /// <param name="fromItems">The item in the list we are supposed to work with.</param>
        /// <returns>The localized item to be use to compare with.</returns>
        private String GetItemSublevelNameToFilter(Devices.ListSubLevel.SubLevelListDispItem fromItems)
        {
            string returnName = "";
            try
            {
                // Enum.Parse resolves the item's type by its ToString text, which must be a name
                // or number defined in eEMemSublevelType. Anything else throws, and the method
                // returns an empty string.
                SharedEnums.eEMemSublevelType sublevelType =
                (SharedEnums.eEMemSublevelType)Enum.Parse(typeof(SharedEnums.eEMemSublevelType), fromItems.SubLevelType.ToString());
                Int16 sublevelID = Convert.ToInt16(fromItems.SubLevelID);
                if (this.IsAuxGPIPBusDev(sublevelType))
                {
                    SharedEnums.eEMemSublevelType sublevelType1 =
                    (SharedEnums.eEMemSublevelType)Enum.Parse(typeof(SharedEnums.eEMemSublevelType), fromItems.SubLevelType.ToString());
                    Int16 sublevelID1 = Convert.ToInt16(fromItems.SubLevelID);
                    DeviceProperty infoDevice = this.GetSubLevelNameProperty(sublevelType1, sublevelID1);
                    // A device that is not configured falls back to the generated name.
                    if (infoDevice.Property == null)
                    {
                        return GetEmemSubLevelMEeDPMEquivalentName(sublevelType1, sublevelID1);
                    }
                    returnName = infoDevice.Property.ToString();
                    // An empty configured name falls back to the generated name, e.g. the Aux text
                    // followed by 1 for ID 0.
                    if (returnName == string.Empty) returnName = GetEmemSubLevelMEeDPMEquivalentName(sublevelType1, sublevelID1);
                }
                else
                {
                    returnName = GetEmemSubLevelMEeDPMEquivalentName(sublevelType, sublevelID);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // The exception path returns an empty string. Two such items compare equal in the
            // filters.
            return returnName;
        }

        /// <summary>
        /// This method will give the proper localized string for the item inside the ListView to be filtered.
        /// This will take the information from the items respectively and do a proper localization to help the 
        /// filter to have all the info in the proper format to be able to succeed on the filtering step. 
        /// Next is the method implementation to create such a filtering mechanism.
        /// </summary>
        /// <param name="fromItems">The itemILst to be use to compare with.</param>
        private String GetItemDefinableSublevelNameToFilter(Devices.ListDefinableSubLevel.SubLevelListDispItem fromItems)
        {
            string returnName = "";

                // This helper has no try block, so a parse or lookup failure propagates to
                // FilterOutDefinableSubLevel's catch.
                SharedEnums.eEMemSublevelType sublevelType =
                (SharedEnums.eEMemSublevelType)Enum.Parse(typeof(SharedEnums.eEMemSublevelType), fromItems.SubLevelType.ToString());
                Int16 sublevelID = Convert.ToInt16(fromItems.SubLevelID);
                if (this.IsAuxGPIPBusDev(sublevelType))
                {
                    SharedEnums.eEMemSublevelType sublevelType1 =
                    (SharedEnums.eEMemSublevelType)Enum.Parse(typeof(SharedEnums.eEMemSublevelType), fromItems.SubLevelType.ToString());
                    Int16 sublevelID1 = Convert.ToInt16(fromItems.SubLevelID);
                    DeviceProperty infoDevice = this.GetSubLevelNameProperty(sublevelType1, sublevelID1);
                    if (infoDevice.Property == null)
                    {
                        return GetEmemSubLevelMEeDPMEquivalentName(sublevelType1, sublevelID1);
                    }
                    returnName = Convert.ToString(infoDevice.Property);
                    if (returnName == string.Empty) returnName = GetEmemSubLevelMEeDPMEquivalentName(sublevelType1, sublevelID1);
                }
                else
                {
                    returnName = GetEmemSubLevelMEeDPMEquivalentName(sublevelType, sublevelID);
                }
            return returnName;
        }

        /// <summary>
        /// Helper method to get the Aux/PBUS name from the system we need to set the proper custom name if we
        /// are missing string on the GetEmemSubLevelMEeDPMEquivalentName
        /// </summary>
        /// <param name="subLevelType">The sublevel we are looking for.</param>
        /// <param name="subLevelID">The index inside the sublevel we are supposed to set the name on.</param>
        public Devices.CplParameters.DeviceProperty GetSubLevelNameProperty(SharedEnums.eEMemSublevelType subLevelType,Int32 subLevelID)
        {
            switch(subLevelType)
            {
                case SharedEnums.eEMemSublevelType.eEMemSubLevelAux:
                    // Aux and GPI IDs are used directly as zero-based indexes into their
                    // configuration lists.
                    return SystemResources.Frame.AuxBus.AuxBusesVVK[subLevelID].BusName.LogAuxBusName as Devices.CplParameters.DeviceProperty;
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGPI:
                    return SystemResources.Frame.GPIOutSysConfigs[subLevelID].TriggerName as Devices.CplParameters.DeviceProperty;
                case SharedEnums.eEMemSublevelType.eEMemSubLevelPbus:
                    Devices.IProperty configInfoDID = SystemResources.Frame.PBus2Devices[subLevelID].PBus2ConfigInfoDID;
                    if (configInfoDID.Property != null)
                    {
                        int ID = Convert.ToInt32(configInfoDID.Property);
                        // A zero device ID means no device is configured. That case falls through
                        // to the empty property below.
                        if (ID != 0)
                        {
                            // The returned index is treated as one-based: 1 reads
                            // PBus2DeviceConfigs[0].
                            int configIndex = PageHelper.GetPbusIndexFromPbusDeviceConfig(ID);
                            Devices.CplParameters.DeviceProperty prop =
                            SystemResources.Frame.PBus2DeviceConfigs[configIndex - 1].DeviceName as Devices.CplParameters.DeviceProperty;
                            return prop;
                        }
                    }
                    // A property with a null value makes the callers use the generated name.
                    return new Devices.CplParameters.DeviceProperty((string)null, (object)null);
                case SharedEnums.eEMemSublevelType.eEMemSubLevelExtDevice:
                    // External device IDs are one-based here, so ID 1 reads ExternalDevices[0] and
                    // ID 0 is out of range.
                    return SystemResources.Frame.ExternalDevices[subLevelID-1].DeviceName as Devices.CplParameters.DeviceProperty;
                default:
                    return new Devices.CplParameters.DeviceProperty((string)null, (object)null);
            }
        }

        /// <summary>
        /// This method is to figure out the name we should use to display the proper name the ItemList should be showing, this method aims to take the string
        /// from the data we have for representing the items we don't have a clear way to associate a proper name for each.
        /// </summary>
        /// <param name="subLevelType">The sublevel type we are targeting.</param>
        /// <param name="subLevelID">The index inside the sublevel we are supposed to name.</param>
        public string GetEmemSubLevelMEeDPMEquivalentName(SharedEnums.eEMemSublevelType subLevelType, Int32 subLevelID)
        {
            string sublevelName = string.Empty;
            // Names from this switch are what the filters compare across levels. Per-ME variants
            // share one text, so Keyer2 with ID 0 and Keyer with ID 0 both give the Keyer text
            // followed by 1 and count as the same sublevel. Changing a case's text or numbering
            // changes which sublevels stay selected for a copy.
            switch (subLevelType)
            {
                #region --eEMemSubLevelAux--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelAux:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Aux").InnerText;
                    // IDs are zero-based for this type and shown one-based: ID 0 gives the Aux
                    // text followed by 1. An ID of -1 adds no number.
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelAux--

                #region --eEMemSubLevelGPI--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGPI:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/GPI").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelGPI--

                #region --eEMemSubLevelPbus--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelPbus:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PBUS").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelPbus--

                #region --eEMemSubLevelIStore--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelIStore:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/IStore").InnerText;
                    // IStore, Dev and DVE append the ID unchanged, so ID 0 gives the text followed
                    // by 0. This differs from the one-based types around it.
                    if (subLevelID != -1) sublevelName += subLevelID.ToString();
                    break;
                #endregion --eEMemSubLevelIStore--
                
                #region --eEMemSubLevelExtDevice--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelExtDevice:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Dev").InnerText;
                    if (subLevelID != -1) sublevelName += subLevelID.ToString();
                    break;
                #endregion --eEMemSubLevelExtDevice--
                
                #region --eEMemSubLevelBackgroundGenerator--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelBackgroundGenerator:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/BkgdGen").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelBackgroundGenerator--

                #region --eEMemSubLevelDVEEffect--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelDVEEffect:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DVE").InnerText;
                    if (subLevelID != -1) sublevelName += subLevelID.ToString();
                    break;
                #endregion --eEMemSubLevelDVEEffect--

                #region --eEMemSubLevelMacros--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelMacros:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Macros").InnerText;
                    break;
                #endregion --eEMemSubLevelMacros--

                #region --eEMemSubLevelRMem--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelRMem:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/RMem").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelRMem--

                #region --eEMemSubLevelMatchDef--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelMatchDef:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/MatchDef").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelMatchDef--
                
                #region --eEMemSubLevelSetDef--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelSetDef:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/SetDef").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelSetDef-- 
                
                #region --eEMemSubLevelCues--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelCues:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Cues").InnerText;
                    break;
                #endregion --eEMemSubLevelCues--

                #region --eEMemSubLevelMEPart--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelMEPart:
                    // Every ME partition type takes the ME1Part text whatever its ME. Two
                    // partition sublevels therefore always match each other in the filters.
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME1Part").InnerText;
                    break;
                #endregion --eEMemSubLevelMEPart--
                
                #region --eEMemSubLevelABSetup--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelABSetup:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelABSetup2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelABSetup3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelABSetup4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelABSetup5:
                    if (subLevelID != -1)
                    {
                        // ID 0 is named AB and any other ID is named U1U2. An ID of -1 leaves the
                        // name empty, which becomes "---" below.
                        if (subLevelID == 0)
                            sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/U1U2").InnerText;
                    }
                    break;
                #endregion --eEMemSubLevelABSetup--
                
                #region --eEMemSubLevelGlobalSetup--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGlobalSetup:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGlobalSetup2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGlobalSetup3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGlobalSetup4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGlobalSetup5:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText;
                    break;
                #endregion --eEMemSubLevelGlobalSetup-- 
                
                #region --eEMemSubLevelTransition--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelTransition:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelTransition2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelTransition3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelTransition4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelTransition5:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelTransition--
                
                #region --eEMemSubLevelWipe--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelWipe:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelWipe2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelWipe3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelWipe4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelWipe5:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText;
                    // IDs 0 and 1 become P1 and P2; from ID 2 the S text is used with ID minus 1.
                    // So ID 2 gives S1 and ID 3 gives S2.
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            sublevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            sublevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                #endregion --eEMemSubLevelWipe--
                
                #region --eEMemSubLevelKeyer--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyer:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyer2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyer3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyer4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyer5:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelKeyer--
                
                #region --eEMemSubLevelKeyWipes--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyWipes:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyWipes2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyWipes3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyWipes4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelKeyWipes5:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMKeyWipes:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelKeyWipes--
                
                #region --eEMemSubLevelIDPM--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelIDPM:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelIDPM2:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelIDPM3:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelIDPM4:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelIDPM5:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMIDPM:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelIDPM--
                
                #region --eEMemSubLevelMEPart2--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelMEPart2:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME2Part").InnerText;
                    break;
                #endregion --eEMemSubLevelMEPart2--
                
                #region --eEMemSubLevelDownStreamKeyerPart--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelDownStreamKeyerPart:
                    // The downstream keyer partition is named with the ME3Part text.
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME3Part").InnerText;
                    break;
                #endregion --eEMemSubLevelDownStreamKeyerPart--
                
                #region --eEMemSubLevelProgramBackgroundPinPartA--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelProgramBackgroundPinPartA:
                    // PinPartA and PinPartB below both take the PGMPart text, so the two compare
                    // equal in the filters.
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PGMPart").InnerText;
                    break;
                #endregion --eEMemSubLevelProgramBackgroundPinPartA--
                
                #region --eEMemSubLevelProgramBackgroundPinPartB--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelProgramBackgroundPinPartB:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PGMPart").InnerText;
                    break;
                #endregion --eEMemSubLevelProgramBackgroundPinPartB--

                #region --eEMemSubLevelEDPM--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPM:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/eDPM").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelEDPM--
                
                #region --eEMemSubLevelEDPMABSetup--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMABSetup:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/U1U2").InnerText;
                    }
                    break;
                #endregion --eEMemSubLevelEDPMABSetup--
                
                #region --eEMemSubLevelEDPMGlobalSetup--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMGlobalSetup:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText;
                    break;
                #endregion --eEMemSubLevelEDPMGlobalSetup-- 
                
                #region --eEMemSubLevelEDPMTransition--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMTransition:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelEDPMTransition--
                
                #region --eEMemSubLevelEDPMKeyer--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMKeyer:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelEDPMKeyer--

                #region --eEMemSubLevelEDPMWipe--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMWipe:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText;
                    // Same numbering as the ME wipes: IDs 0 and 1 give P1 and P2, ID 2 gives S1.
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            sublevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            sublevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                #endregion --eEMemSubLevelEDPMWipe--
                
                #region --eEMemSubLevelUnknown--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelUnknown:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/None").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelUnknown--
                
                #region --eEMemSubLevelEDPMEDPM--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelEDPMEDPM:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/EDPM").InnerText;
                    if (subLevelID != -1) sublevelName += (subLevelID + 1).ToString();
                    break;
                #endregion --eEMemSubLevelEDPMEDPM--

                #region --eEMemSubLevelBusLink--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelBusLink:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/BusLink").InnerText;
                    break;
                #endregion --eEMemSubLevelBusLink--
                #region --eEMemSubLevelCameraSource--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelCameraSource:
                    sublevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CameraSrc").InnerText;
                    break;
                #endregion --eEMemSubLevelCameraSource--
                #region --eEMemSubLevelReserved11--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved11:
                    break;
                #endregion --eEMemSubLevelReserved11--

                #region --eEMemSubLevelReserved136--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved136:
                    break;
                #endregion --eEMemSubLevelReserved136--

                #region --eEMemSubLevelReserved137--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved137:
                    break;
                #endregion --eEMemSubLevelReserved137--

                #region --eEMemSubLevelReserved138--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved138:
                    break;
                #endregion --eEMemSubLevelReserved138--

                #region --eEMemSubLevelReserved139--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved139:
                    break;
                #endregion --eEMemSubLevelReserved139--

                #region --eEMemSubLevelReserved140--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved140:
                    break;
                #endregion --eEMemSubLevelReserved140--

                #region --eEMemSubLevelReserved141--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved141:
                    break;
                #endregion --eEMemSubLevelReserved141--

                #region --eEMemSubLevelReserved142--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved142:
                    break;
                #endregion --eEMemSubLevelReserved142--

                #region --eEMemSubLevelReserved143--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved143:
                    break;
                #endregion --eEMemSubLevelReserved143--

                #region --eEMemSubLevelReserved152--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved152:
                    break;
                #endregion --eEMemSubLevelReserved152--

                #region --eEMemSubLevelReserved153--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved153:
                    break;
                #endregion --eEMemSubLevelReserved153--

                #region --eEMemSubLevelReserved154--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved154:
                    break;
                #endregion --eEMemSubLevelReserved154--

                #region --eEMemSubLevelReserved155--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved155:
                    break;
                #endregion --eEMemSubLevelReserved155--

                #region --eEMemSubLevelReserved156--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved156:
                    break;
                #endregion --eEMemSubLevelReserved156--

                #region --eEMemSubLevelReserved157--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved157:
                    break;
                #endregion --eEMemSubLevelReserved157--

                #region --eEMemSubLevelReserved158--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved158:
                    break;
                #endregion --eEMemSubLevelReserved158--

                #region --eEMemSubLevelReserved159--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved159:
                    break;
                #endregion --eEMemSubLevelReserved159--

                #region --eEMemSubLevelReserved168--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved168:
                    break;
                #endregion --eEMemSubLevelReserved168--

                #region --eEMemSubLevelReserved169--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved169:
                    break;
                #endregion --eEMemSubLevelReserved169--

                #region --eEMemSubLevelReserved170--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved170:
                    break;
                #endregion --eEMemSubLevelReserved170--

                #region --eEMemSubLevelReserved171--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved171:
                    break;
                #endregion --eEMemSubLevelReserved171--

                #region --eEMemSubLevelReserved172--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved172:
                    break;
                #endregion --eEMemSubLevelReserved172--

                #region --eEMemSubLevelReserved173--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved173:
                    break;
                #endregion --eEMemSubLevelReserved173--

                #region --eEMemSubLevelReserved174--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved174:
                    break;
                #endregion --eEMemSubLevelReserved174--

                #region --eEMemSubLevelReserved175--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved175:
                    break;
                #endregion --eEMemSubLevelReserved175--

                #region --eEMemSubLevelReserved184--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved184:
                    break;
                #endregion --eEMemSubLevelReserved184--

                #region --eEMemSubLevelReserved185--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved185:
                    break;
                #endregion --eEMemSubLevelReserved185--

                #region --eEMemSubLevelReserved186--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved186:
                    break;
                #endregion --eEMemSubLevelReserved186--

                #region --eEMemSubLevelReserved187--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved187:
                    break;
                #endregion --eEMemSubLevelReserved187--

                #region --eEMemSubLevelReserved188--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved188:
                    break;
                #endregion --eEMemSubLevelReserved188--

                #region --eEMemSubLevelReserved189--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved189:
                    break;
                #endregion --eEMemSubLevelReserved189--

                #region --eEMemSubLevelReserved190--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved190:
                    break;
                #endregion --eEMemSubLevelReserved190--

                #region --eEMemSubLevelReserved191--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved191:
                    break;
                #endregion --eEMemSubLevelReserved191--

                #region --eEMemSubLevelReserved200--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved200:
                    break;
                #endregion --eEMemSubLevelReserved200--

                #region --eEMemSubLevelReserved201--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved201:
                    break;
                #endregion --eEMemSubLevelReserved201--

                #region --eEMemSubLevelReserved202--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved202:
                    break;
                #endregion --eEMemSubLevelReserved202--

                #region --eEMemSubLevelReserved203--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved203:
                    break;
                #endregion --eEMemSubLevelReserved203--

                #region --eEMemSubLevelReserved204--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved204:
                    break;
                #endregion --eEMemSubLevelReserved204--

                #region --eEMemSubLevelReserved205--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved205:
                    break;
                #endregion --eEMemSubLevelReserved205--

                #region --eEMemSubLevelReserved206--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved206:
                    break;
                #endregion --eEMemSubLevelReserved206--

                #region --eEMemSubLevelReserved207--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved207:
                    break;
                #endregion --eEMemSubLevelReserved207--

                #region --eEMemSubLevelEDPMSPARE--
                case SharedEnums.eEMemSublevelType.eEMemSubLevelReserved212:
                    break;
                #endregion --eEMemSubLevelEDPMSPARE-- 

            }
            // Reserved types, types without a case and an AB setup with ID -1 all end up as "---".
            // They all compare equal to one another in the filters.
            if (sublevelName == string.Empty) sublevelName = "---";
            return sublevelName;
        }

        /// <summary>
        /// validates if the sublevel we are trying to get name is for Aux, GPi or Pbus
        /// </summary>
        /// <param name="subLevelType">The sublevel type we are trying to validate.</param>
        public bool IsAuxGPIPBusDev(SharedEnums.eEMemSublevelType subLevelType)
        {
            // ExtDevice is included along with Aux, GPI and PBus. All four take their display name
            // from system configuration through GetSubLevelNameProperty.
            switch (subLevelType)
            { 
                case SharedEnums.eEMemSublevelType.eEMemSubLevelAux:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelGPI:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelPbus:
                case SharedEnums.eEMemSublevelType.eEMemSubLevelExtDevice:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region NumericKeyDown Events
        private void OnRegister_KeypadEnter(object sender, object value)
        {
            try
            {
                // Collapsing hides the keypad instead of closing it, so the single window built in
                // the constructor can be shown again. A closed WPF window cannot be reopened.
                _keypad.Visibility = Visibility.Collapsed;
                Parameter_Group.MMS_Parameter_Group parameter_Group = _keypad.Tag as Parameter_Group.MMS_Parameter_Group;

                // The value is read from the keypad's text box, not from the event argument. Empty
                // or non-numeric text throws, and the keypad is already hidden at that point, so
                // nothing changes.
                int newRegNum = GetValidEffectNumber(Convert.ToInt32(_keypad.Text_Input.Text.ToString()));
                SetMasterToFromEmemNameBasedOnSelectedLevel(parameter_Group.Name, newRegNum.ToString());
                // Tag says which group opened the keypad. Only these two group names update the
                // model, but Field1 is written for any group.
                if (parameter_Group.Name == "FromEffect_Params")
                    CopyEMEMTimelineModel.Instance.FromRegNum = newRegNum.ToString();
                else if (parameter_Group.Name == "ToEffect_Params")
                CopyEMEMTimelineModel.Instance.ToRegNum = newRegNum.ToString();
                 
                // Written last, after the name and model have been set from the same clamped
                // number.
                parameter_Group.Field1 = newRegNum.ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //Auto correct for user selected parameters

        private int GetValidEffectNumber(int num)
        {
            // Clamps to the register range 0 to 999: -5 becomes 0, 1200 becomes 999, and 42 stays
            // 42.
            if (num < 0)
            {
                return 0;
            }
            else if (num > 999)
            {
                return 999;
            }
            return num;
        }


        private void OnRegister_KeypadCancel(object sender)
        {
            try
            {
                // Cancel only hides the keypad. The model and the parameter group keep their
                // previous values.
                _keypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion NumericKeyDown Events
    }
}
