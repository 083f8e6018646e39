/*
 * Runs the transition page: it shows transition state for ME partitions, keyers and backgrounds,
 * and sends operator commands back to the frame's system properties. Resubscribe attaches
 * PropertyChanged handlers to those properties, and each handler builds a message with the
 * update-message factory and adds it to UIUpdater's queue rather than changing the UI itself.
 * Selection lives in the view model as MasterMEDID, where 0 means no master, plus
 * SelectedPartitionList; command handlers resolve each selected DID to ME and partition indexes
 * through CPLHelper and then write properties or call perform methods. Two numeric dialogs share
 * the page state: one edits auto-transition rates for a checked parameter group, and the other
 * edits knob values. The method that opens each dialog sets the current group or knob, and the
 * later handlers depend on it. CleanUpResources detaches what Resubscribe attached, so the two
 * must be called in pairs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Devices;
using SharedEnums;
using CplClient;
using UIShared;
using UIShared.UIUpdate;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// Interaction logic for ME_Trans.xaml
    /// </summary>
    public partial class ME_Trans : PageBase
    {
        /// <summary>
        /// Commands owned by ME_Trans. The Execute* methods below read args.Parameter or
        /// args.OriginalSource and cast it, so whatever raises a command must supply the type its
        /// handler expects. For example, PartitionSelect needs a boxed Int32 DID and
        /// TransElementSelect needs a boxed int bit position.
        /// </summary>
        public static RoutedCommand TransElementSelect = new RoutedCommand("TransElementSelect", typeof(ME_Trans));
        public static RoutedCommand PartitionSelect = new RoutedCommand("PartitionSelect", typeof(ME_Trans));
        public static RoutedCommand AutoTransRateEnter = new RoutedCommand("AutoTransRateEnter", typeof(ME_Trans));
        public static RoutedCommand KeyerAutoTransRateChange = new RoutedCommand("KeyerAutoTransRateChange", typeof(ME_Trans));
        public static RoutedCommand PerformKeyerCut = new RoutedCommand("PerformKeyerCut", typeof(ME_Trans));
        public static RoutedCommand PerformKeyerAutoTrans = new RoutedCommand("PerformKeyerAutoTrans", typeof(ME_Trans));
        public static RoutedCommand PerformPartitionCut = new RoutedCommand("PerformPartitionCut", typeof(ME_Trans));
        public static RoutedCommand PerformPartitionAutoTrans = new RoutedCommand("PerformPartitionAutoTrans", typeof(ME_Trans));
        public static RoutedCommand PresetBlack = new RoutedCommand("PresetBlack", typeof(ME_Trans));
        public static RoutedCommand TransitionTypeAssign = new RoutedCommand("TransitionTypeAssign", typeof(ME_Trans));
        public static RoutedCommand TransitionPVWEnable = new RoutedCommand("TransitionPVWEnable", typeof(ME_Trans));

        /// <summary>
        /// Backing store for both PageModel and ViewModel. It holds MasterMEDID,
        /// SelectedPartitionList and FrameRate, which every command handler reads.
        /// </summary>
        private METrans_ViewModel _viewModel;

        /// <summary>
        /// Builds every UI update message this page queues. Each message is created with this page
        /// as its first argument.
        /// </summary>
        private METransitionUpdateUIMessageFactory _uiUpdateMessageFactory = new METransitionUpdateUIMessageFactory();

        /// <summary>
        /// Rate dialog for partition and keyer auto-transition rates. Its Tag holds the IProperty
        /// being edited, and Enter and Trim decide from that property's DID where to write.
        /// </summary>
        SWR_Num_Input _keypad;

        /// <summary>
        /// Knob dialog opened from a knob. Its Tag holds the knob's property, and Enter and Trim
        /// write that property's PID on every selected partition.
        /// </summary>
        SWR_Num_Input _transJogKeypad;

        /// <summary>
        /// Keeps the exact delegate passed to SubscribeToLogicalSources so the same instance can be
        /// handed to UnsubscribeFromLogicalSources later.
        /// </summary>
        EventHandler logicallistReadyHandler;

        /// <summary>
        /// Knob that opened the knob dialog, set in OnExecuteKnobValueEnter. OnStopUpdateKnobKeypad
        /// and OnTransJogKeypadTrim dereference it, so they rely on a knob entry having happened
        /// first.
        /// </summary>
        MMS_Master.CustomControls.MMS_Knob_Control _currentKeypadKnob;

        /// <summary>
        /// Parameter group that opened the rate dialog, set by ExecuteAutoTransRateEnter or
        /// ExecuteKeyerAutoTransRateChange. Cancel, Enter, Trim and the stop-update handler all
        /// dereference it.
        /// </summary>
        Parameter_Group.MMS_Parameter_Group_Event _currentKeypadParamGrp;

        public ME_Trans()
        {
            // The view model is created before InitializeComponent so that PageModel and ViewModel
            // already return an instance while the XAML loads.
            _viewModel = new METrans_ViewModel();

            InitializeComponent();

            InitializeInput();

            // Makes the fader knob slot 0 of the page model's knob controls. This must follow
            // InitializeComponent because the named knob field is assigned while the XAML loads.
            PageModel.KnobControls[0] = _ME_Trans_FaderPosition_Knob;

            // Rate dialog wiring. Enter commits the value, Cancel unchecks the parameter group,
            // Trim writes values live, and StopUpdateTextInput detaches the group-to-dialog
            // mirroring. It is owned by the main window.
            _keypad = new SWR_Num_Input();
            _keypad.Enter += OnKeypadEnter;
            _keypad.Cancel += OnKeypadCancel;
            _keypad.Trim += OnKeypadTrim;
            _keypad.StopUpdateTextInput += OnStopUpdateParamGrpKeypad;
            _keypad.Owner = Application.Current.MainWindow;

            // Knob dialog wiring, built the same way as the rate dialog but with handlers that
            // target partition state and the knob instead of a parameter group.
            _transJogKeypad = new SWR_Num_Input();
            _transJogKeypad.Enter += OnTransJogKeypadEnter;
            _transJogKeypad.Cancel += OnTransJogKeypadCancel;
            _transJogKeypad.Trim += OnTransJogKeypadTrim;
            _transJogKeypad.StopUpdateTextInput += OnStopUpdateKnobKeypad;
            _transJogKeypad.Owner = Application.Current.MainWindow;

            // Runs last so that all subscriptions, the immediate refreshes they trigger and the
            // initial delegation happen after both dialogs are wired.
            Resubscribe();
        }

        /// <summary>
        /// The setter casts its value, so assigning any PageModelBase that is not a
        /// METrans_ViewModel throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (METrans_ViewModel)value;
            }
        }

        public METrans_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        /// <summary>
        /// Detaches each handler that Resubscribe attaches, then resets page state and hides the
        /// rate dialog before the base cleanup runs.
        /// </summary>
        public override void CleanUpResources()
        {
            // The per-ME loops in the unsubscribe methods use the same EnableBMESub and
            // Enable8KeyerSub checks as the subscribe methods. The detached set only matches the
            // attached set if those flags have not changed between the two calls.
            UnsubscribeToSystemModel();
            UnSubscribeToPanelType();
            UnSubscribeFromBkgdTransPosition();
            UnSubscribeFromMEProperties();
            UnSubscribeFromKeyerProperties();
            UnSubscribeFromBkgdProperties();
            UnSubscribeFromPartitionProperties();
            UnSubscribeFromAutoTransInProcess();
            UnsubscribeFromLogicalSrcList();
            UnSubscribeToVideoFrameRateChanged();

            ResetMEState();
            ResetPartitionStates();
            ResetKeyerState();
            ResetBackgroundState();
            ResetSystemSwitcherState();
            ResetKeyChainState();
            ResetSurfaceState();

            // Hides the rate dialog so it does not stay visible after the page is cleaned up.
            _keypad.Visibility = Visibility.Collapsed;

            base.CleanUpResources();
        }

        /// <summary>
        /// Attaches all system-property handlers and queues initial refreshes. Calling it twice
        /// without CleanUpResources in between attaches each handler twice, so each change would
        /// then queue its message twice.
        /// </summary>
        public override void Resubscribe()
        {
            // Logical sources come first; the immediate ready call inside queues the keyer and
            // background refreshes.
            SubscribeToLogicalSrcList();
            SubscribeToSystemModel();
            SubscribeToPanelType();
            SubscribeToMEProperties();
            SubscribeToKeyerProperties();
            SubscribeToBkgdTransPosition();
            SubscribeToPartitionProperties();
            SubscribeToAutoTransInProcess();
            SubscribeToVideoFrameRateChanged();
            SubscribeToBkgdProperties();
            // Delegation runs after all subscriptions, so the master DID message is queued after
            // the initial refresh messages.
            SelectGlobalDelegation();

            base.Resubscribe();
        }
        #region Delegation
        /// <summary>
        /// SelectSubDelegation
        /// </summary>
        /// <param name="subdelegation"></param>
        public override void SelectSubDelegation(SubDelegation subdelegation)
        {
            // Only the "ME Only" SpopType is handled; any other subdelegation leaves the selection
            // unchanged.
            Int32 meID = 0;
            Int32 partitionID = 0;

            if (subdelegation.SpopType == "ME Only")
            {
                // With no master (0) the partition index starts at 0. Otherwise the partition
                // index of the current master is kept, while its ME index is replaced on the next
                // step.
                if (ViewModel.MasterMEDID == 0)
                {
                    partitionID = 0;
                }
                else
                {
                    // previous partition index will be retained
                    CPLHelper.GetPartitionID((E_DID)ViewModel.MasterMEDID, out meID, out partitionID);
                }

                // The ME comes from the subdelegation. For example, a master on ME 1 partition 1
                // with subdelegation ME 2 targets ME 2 partition 1, provided that ME's mode allows
                // it.
                meID = subdelegation.ME;


                // Ensure that current ME is enabled, otherwise you can't select a partition on the ME
                if (SystemResources.Frame.ME[meID].IsEnabled.Property != null &&
                    SystemResources.Frame.ME[meID].Mode.Property != null)
                {
                    // Continues only when IsEnabled converts to true.
                    if (!Convert.ToBoolean(SystemResources.Frame.ME[meID].IsEnabled.Property).Equals(false))
                    {
                        //Keyer Only  & Cleanfeed Only(XPT uses LE)
                        if (!((eMEModeType)Enum.ToObject(typeof(eMEModeType), Convert.ToInt16(SystemResources.Frame.ME[meID].Mode.Property))).Equals(eMEModeType.Single_Over))
                        {
                            // Any mode other than Single_Over forces partition 0, so a retained
                            // partition index of 1 becomes 0 on those MEs.
                            partitionID = 0;
                        }


                        // Replaces the selection with just the chosen partition, makes it master
                        // and queues the master DID update.
                        ViewModel.ClearSelectedPartitionList();
                        ViewModel.MasterMEDID = (Int32)SystemResources.Frame.ME[meID].Partitions[partitionID].DID;
                        ViewModel.AddToSelectedPartitionList(SystemResources.Frame.ME[meID].Partitions[partitionID].DID);
                        UpdateMasterMEDID(ViewModel.MasterMEDID);
                    }
                }
            }
        }

        /// <summary>
        /// SelectGlobalDelegation
        /// </summary>
        protected void SelectGlobalDelegation()
        {
            // Selects the master partition from the delegation model's MasterME. It falls back to
            // no master, with MasterMEDID 0 and an empty selection, when there is no MasterME or
            // it is not enabled.
            Int32 meID = 0;
            Int32 partitionID = 0;

            if (Delegation_Model.GetInstance().MasterME != null)
            {
                MixEffectBase me = Delegation_Model.GetInstance().MasterME;

                // Convert.ToBoolean returns false for a null value, so an ME whose IsEnabled is
                // unset is treated as disabled.
                bool fEnabled = Convert.ToBoolean(me.IsEnabled.Property);

                if(fEnabled)
                {
                    //if me is much with viewmodel, save it
                    if(ViewModel.MasterMEDID != 0)
                    {
                        CPLHelper.GetPartitionID((E_DID)ViewModel.MasterMEDID, out meID, out partitionID);
                        // If the current master partition is already on the delegated ME, the
                        // master and selection are kept and only the master DID message is queued
                        // again.
                        if(SystemResources.Frame.ME[meID].DID.Equals(me.DID))
                        {
                            ViewModel.MasterMEDID = ViewModel.MasterMEDID;
                            UpdateMasterMEDID(ViewModel.MasterMEDID);
                            return;
                        }
                    }


                    // The mode decides the partition: Single_Over keeps the partition index taken
                    // from the current master on the previous step (0 if there was none), and
                    // every other mode uses partition 0.
                    eMEModeType mode = (eMEModeType)Enum.ToObject(typeof(eMEModeType), Convert.ToInt16(me.Mode.Property));

                    //Keyer Only
                    if (mode != eMEModeType.Single_Over)
                    {
                        partitionID = 0;
                    }

                    // Replaces the whole selection with the chosen partition of the delegated ME.
                    ViewModel.ClearSelectedPartitionList();
                    ViewModel.MasterMEDID = (Int32)me.Partitions[partitionID].DID;
                    ViewModel.AddToSelectedPartitionList(me.Partitions[partitionID].DID);
                    UpdateMasterMEDID(ViewModel.MasterMEDID);
                    return;
                }
            }
            // Fallback for a missing or disabled master ME. MasterMEDID 0 is the value the command
            // handlers check for "no master".
            ViewModel.MasterMEDID = 0;

            ViewModel.ClearSelectedPartitionList();

            UpdateMasterMEDID(ViewModel.MasterMEDID);
        }
        #endregion

        private void SubscribeToPanelType()
        {
            // The window model is a singleton, so the unsubscribe method removes the handler from
            // the same instance.
            MMS_Window_Model mms_Window_Model = MMS_Window_Model.GetInstance();
            mms_Window_Model.PropertyChanged += OnPanelTypePropertyChanged;

            // Calls the handler once with a null sender so the panel-type message is queued
            // immediately instead of waiting for a change.
            OnPanelTypePropertyChanged(null, new PropertyChangedEventArgs("PanelType"));
        }

        private void UnSubscribeToPanelType()
        {
            MMS_Window_Model mms_Window_Model = MMS_Window_Model.GetInstance();
            mms_Window_Model.PropertyChanged -= OnPanelTypePropertyChanged;
        }
        /// <summary>
        /// SubscribeToMEProperties
        /// </summary>
        private void SubscribeToMEProperties()
        {
            // Every IsEnabled, MEAvatar and Mode change on each covered ME queues one ME update.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                
                // When EnableBMESub is false, the loop returns at the first ME whose DID exceeds
                // 0x02000004. That ME and every ME after it in the list are skipped.
                if (MMS_Window_Model.GetInstance().EnableBMESub == false &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                IProperty meIsEnable = SystemResources.Frame.ME[me__i].IsEnabled;
                meIsEnable.PropertyChanged += OnUpdateME;

                IProperty meAvatar = SystemResources.Frame.ME[me__i].MEAvatar;
                meAvatar.PropertyChanged += OnUpdateME;

                IProperty meMode = SystemResources.Frame.ME[me__i].Mode;
                meMode.PropertyChanged += OnUpdateME;
            }
        }

        /// <summary>
        /// UnSubscribeFromMEProperties
        /// </summary>
        private void UnSubscribeFromMEProperties()
        {
            // Uses the same stop condition as SubscribeToMEProperties so that the same MEs are
            // detached.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (MMS_Window_Model.GetInstance().EnableBMESub == false &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                    return;

                //ME1 and ME2 don't update
                IProperty meIsEnable = SystemResources.Frame.ME[me__i].IsEnabled;
                meIsEnable.PropertyChanged -= OnUpdateME;

                IProperty meAvatar = SystemResources.Frame.ME[me__i].MEAvatar;
                meAvatar.PropertyChanged -= OnUpdateME;

                IProperty meMode = SystemResources.Frame.ME[me__i].Mode;
                meMode.PropertyChanged -= OnUpdateME;
            }
        }

        /// <summary>
        /// SubscribeToKeyerProperties
        /// </summary>
        private void SubscribeToKeyerProperties()
        {
            // Eight properties of each covered keyer feed OnUpdateKeyers. Any of them changing
            // queues one keyer update for the page.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int keyer_i = 0; keyer_i < SystemResources.Frame.ME[me__i].Keyers.Count; keyer_i++)
                {
                    // Without Enable8KeyerSub only keyer indexes 0 to 5 are subscribed; the break
                    // skips index 6 and above on that ME.
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyer_i > 5)
                        break;

                    IProperty keyFillSource = SystemResources.Frame.ME[me__i].Keyers[keyer_i].Sources.Near.Fill.ID;
                    keyFillSource.PropertyChanged += OnUpdateKeyers;

                    IProperty keyCutSource = SystemResources.Frame.ME[me__i].Keyers[keyer_i].Sources.Near.Cut.ID;
                    keyCutSource.PropertyChanged += OnUpdateKeyers;

                    IProperty keyInternalTransform = SystemResources.Frame.ME[me__i].Keyers[keyer_i].InternalTransform;
                    keyInternalTransform.PropertyChanged += OnUpdateKeyers;

                    IProperty keyDefaultRate = SystemResources.Frame.ME[me__i].Keyers[keyer_i].AutoTransitionRate;
                    keyDefaultRate.PropertyChanged += OnUpdateKeyers;

                    IProperty keySplitAssign = SystemResources.Frame.ME[me__i].Keyers[keyer_i].SplitAssign;
                    keySplitAssign.PropertyChanged += OnUpdateKeyers;

                    IProperty keyAirState = SystemResources.Frame.ME[me__i].Keyers[keyer_i].AirState;
                    keyAirState.PropertyChanged += OnUpdateKeyers;

                    IProperty keyMEKeyChain = SystemResources.Frame.ME[me__i].Keyers[keyer_i].MEKeyChain;
                    keyMEKeyChain.PropertyChanged += OnUpdateKeyers;

                    IProperty keyAvatar = SystemResources.Frame.ME[me__i].Keyers[keyer_i].KeyerAvatar;
                    keyAvatar.PropertyChanged += OnUpdateKeyers;
                }
            }
        }

        /// <summary>
        /// UnSubscribeFromKeyerProperties
        /// </summary>
        private void UnSubscribeFromKeyerProperties()
        {
            // Uses the same ME and keyer limits as the subscribe method so that the handlers come
            // off the same keyers.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int keyer_i = 0; keyer_i < SystemResources.Frame.ME[me__i].Keyers.Count; keyer_i++)
                {
                    if(!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyer_i > 5)
                        break;

                    IProperty keyFillSource = SystemResources.Frame.ME[me__i].Keyers[keyer_i].Sources.Near.Fill.ID;
                    keyFillSource.PropertyChanged -= OnUpdateKeyers;

                    IProperty keyCutSource = SystemResources.Frame.ME[me__i].Keyers[keyer_i].Sources.Near.Cut.ID;
                    keyCutSource.PropertyChanged -= OnUpdateKeyers;

                    IProperty keyInternalTransform = SystemResources.Frame.ME[me__i].Keyers[keyer_i].InternalTransform;
                    keyInternalTransform.PropertyChanged -= OnUpdateKeyers;

                    IProperty keyDefaultRate = SystemResources.Frame.ME[me__i].Keyers[keyer_i].AutoTransitionRate;
                    keyDefaultRate.PropertyChanged -= OnUpdateKeyers;

                    IProperty keySplitAssign = SystemResources.Frame.ME[me__i].Keyers[keyer_i].SplitAssign;
                    keySplitAssign.PropertyChanged -= OnUpdateKeyers;

                    IProperty keyAirState = SystemResources.Frame.ME[me__i].Keyers[keyer_i].AirState;
                    keyAirState.PropertyChanged -= OnUpdateKeyers;

                    IProperty keyMEKeyChain = SystemResources.Frame.ME[me__i].Keyers[keyer_i].MEKeyChain;
                    keyMEKeyChain.PropertyChanged -= OnUpdateKeyers;

                    IProperty keyAvatar = SystemResources.Frame.ME[me__i].Keyers[keyer_i].KeyerAvatar;
                    keyAvatar.PropertyChanged -= OnUpdateKeyers;
                }
            }
        }

        /// <summary>
        /// SubscribeToPartitionProperties
        /// </summary>
        private void SubscribeToPartitionProperties()
        {
            // Seven properties of every partition on each covered ME feed
            // OnUpdatePartitionProperties, which queues one partition update per change.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int partition_i = 0; partition_i < SystemResources.Frame.ME[me__i].Partitions.Count; partition_i++)
                {
                    IProperty meTransType = SystemResources.Frame.ME[me__i].Partitions[partition_i].TransitionType;
                    meTransType.PropertyChanged += OnUpdatePartitionProperties;

                    IProperty meMainRamp = SystemResources.Frame.ME[me__i].Partitions[partition_i].MainRamp;
                    meMainRamp.PropertyChanged += OnUpdatePartitionProperties;

                    IProperty meDefaultRate = SystemResources.Frame.ME[me__i].Partitions[partition_i].AutoTransitionRate;
                    meDefaultRate.PropertyChanged += OnUpdatePartitionProperties;

                    IProperty mePresetBlack = SystemResources.Frame.ME[me__i].Partitions[partition_i].PresetBlackState;
                    mePresetBlack.PropertyChanged += OnUpdatePartitionProperties;

                    IProperty mePVWTrans = SystemResources.Frame.ME[me__i].Partitions[partition_i].PvwTransOn;
                    mePVWTrans.PropertyChanged += OnUpdatePartitionProperties;

                    IProperty meBkdChain = SystemResources.Frame.ME[me__i].Partitions[partition_i].MEBkdChain;
                    meBkdChain.PropertyChanged += OnUpdatePartitionProperties;

                    IProperty meTransElements = SystemResources.Frame.ME[me__i].Partitions[partition_i].TransitionElements;
                    meTransElements.PropertyChanged += OnUpdatePartitionProperties;
                }
            }
        }

        /// <summary>
        /// UnSubscribeFromPartitionProperties
        /// </summary>
        private void UnSubscribeFromPartitionProperties()
        {
            // Uses the same ME limit as SubscribeToPartitionProperties.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int partition_i = 0; partition_i < SystemResources.Frame.ME[me__i].Partitions.Count; partition_i++)
                {
                    IProperty meTransType = SystemResources.Frame.ME[me__i].Partitions[partition_i].TransitionType;
                    meTransType.PropertyChanged -= OnUpdatePartitionProperties;

                    IProperty meMainRamp = SystemResources.Frame.ME[me__i].Partitions[partition_i].MainRamp;
                    meMainRamp.PropertyChanged -= OnUpdatePartitionProperties;

                    IProperty meDefaultRate = SystemResources.Frame.ME[me__i].Partitions[partition_i].AutoTransitionRate;
                    meDefaultRate.PropertyChanged -= OnUpdatePartitionProperties;

                    IProperty mePresetBlack = SystemResources.Frame.ME[me__i].Partitions[partition_i].PresetBlackState;
                    mePresetBlack.PropertyChanged -= OnUpdatePartitionProperties;

                    IProperty mePVWTrans = SystemResources.Frame.ME[me__i].Partitions[partition_i].PvwTransOn;
                    mePVWTrans.PropertyChanged -= OnUpdatePartitionProperties;

                    IProperty meBkdChain = SystemResources.Frame.ME[me__i].Partitions[partition_i].MEBkdChain;
                    meBkdChain.PropertyChanged -= OnUpdatePartitionProperties;

                    IProperty meTransElements = SystemResources.Frame.ME[me__i].Partitions[partition_i].TransitionElements;
                    meTransElements.PropertyChanged -= OnUpdatePartitionProperties;
                }
            }
        }

        /// <summary>
        /// AutoTransitionInProcess has its own handler because its message carries the changed
        /// property's PID instead of a constant.
        /// </summary>
        private void SubscribeToAutoTransInProcess()
        {
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int partition_i = 0; partition_i < SystemResources.Frame.ME[me__i].Partitions.Count; partition_i++)
                {
                    IProperty AutoTransInProcessProp = SystemResources.Frame.ME[me__i].Partitions[partition_i].AutoTransitionInProcess;
                    AutoTransInProcessProp.PropertyChanged += OnUpdateAutoTransInProcess;
                }
            }
        }

        /// <summary>
        /// Uses the same ME limit as SubscribeToAutoTransInProcess.
        /// </summary>
        private void UnSubscribeFromAutoTransInProcess()
        {
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int partition_i = 0; partition_i < SystemResources.Frame.ME[me__i].Partitions.Count; partition_i++)
                {
                    IProperty AutoTransInProcessProp = SystemResources.Frame.ME[me__i].Partitions[partition_i].AutoTransitionInProcess;
                    AutoTransInProcessProp.PropertyChanged -= OnUpdateAutoTransInProcess;
                }
            }
        }

        /// <summary>
        /// SubscribeToBkgdProperties
        /// </summary>
        private void SubscribeToBkgdProperties()
        {
            // Only the near source ID of each background is watched; every change queues the
            // background update.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int background_i = 0; background_i < SystemResources.Frame.ME[me__i].Bkgds.Count; background_i++)
                {
                    IProperty bkgdSource = SystemResources.Frame.ME[me__i].Bkgds[background_i].Sources.Near.ID;
                    bkgdSource.PropertyChanged += OnUpdateBackground;
                }
            }
        }

        /// <summary>
        /// UnSubscribeFromBkgdProperties
        /// </summary>
        private void UnSubscribeFromBkgdProperties()
        {
            // Uses the same ME limit as SubscribeToBkgdProperties.
            for (int me__i = 0; me__i < SystemResources.Frame.ME.Count; me__i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (Int32)SystemResources.Frame.ME[me__i].DID > 0x02000004)
                        return;

                for (int background_i = 0; background_i < SystemResources.Frame.ME[me__i].Bkgds.Count; background_i++)
                {
                    IProperty bkgdSource = SystemResources.Frame.ME[me__i].Bkgds[background_i].Sources.Near.ID;
                    bkgdSource.PropertyChanged -= OnUpdateBackground;
                }
            }
        }

        private void SubscribeToBkgdTransPosition()
        {
            // A single surface-level property, with no per-ME loop and no EnableBMESub check.
            IProperty bkgdTransPosProp = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition;
            bkgdTransPosProp.PropertyChanged += OnUpdateBkgdTransPos;
        }

        private void UnSubscribeFromBkgdTransPosition()
        {
            IProperty bkgdTransPosProp = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition;
            bkgdTransPosProp.PropertyChanged -= OnUpdateBkgdTransPos;
        }
        #region LogicalSrcList
        //For update BKGD fail
        //fix the valueconvert fail.
        private void SubscribeToLogicalSrcList()
        {
            //subscribe to the logical sources

            logicallistReadyHandler = OnLogicalSourceListReady;
            // Registers the stored delegate with the base page, then calls the handler directly so
            // keyer and background updates are queued even if the list is already ready.
            SubscribeToLogicalSources(logicallistReadyHandler);
            OnLogicalSourceListReady(null, System.EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            // Removing the handler from the field leaves it null. Resubscribe assigns a new
            // delegate before the next registration.
            logicallistReadyHandler -= OnLogicalSourceListReady;
        }
        #endregion
        /// <summary>
        /// video frame rate changed 
        /// </summary>
        private void SubscribeToVideoFrameRateChanged()
        {
            IProperty systemConfigProp = SystemResources.Frame.SystemConfig.FrameVideoMode;
            // Watches the frame video mode, then calls the handler once with null arguments so
            // FrameRate is set before any rate dialog opens.
            systemConfigProp.PropertyChanged += VideoFrameRatePropertyChanged;
            VideoFrameRatePropertyChanged(null, null);
        }

        private void UnSubscribeToVideoFrameRateChanged()
        {
            IProperty systemConfigProp = SystemResources.Frame.SystemConfig.FrameVideoMode;
            systemConfigProp.PropertyChanged -= VideoFrameRatePropertyChanged;
        }
        
        private void VideoFrameRatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // FrameRate is the line rate used by the SecFrame conversions in the rate dialog's
            // open, Enter and Trim handlers.
            _viewModel.FrameRate = PageHelper.GetVideoFrameRate();
            OnUpdateKeyers(null,null);
        }

        private void OnPanelTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other window-model property changes are ignored; only PanelType queues a message.
            if (e.PropertyName.Equals("PanelType"))
            {
                var updateMessage =
                    _uiUpdateMessageFactory.CreateUpdatE_PanelTypeMessage(this);
                UIUpdater.Instance.MessageQueue.Add(updateMessage);
            }
        }

        /// <summary>
        /// property change handler for system models - MEs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateME(object sender, PropertyChangedEventArgs e)
        {
            // Handles IsEnabled, MEAvatar and Mode changes. A sender that is not an IProperty
            // queues nothing.
            IProperty prop = sender as IProperty;

            if (prop != null)
            {
                
                UpdateME();
            }
        }

        /// <summary>
        /// para.1 UMDH_UPDATE_ME
        /// </summary>
        private void UpdateME()
        {
            // Passes the constant 0x02000000 rather than the sender's PID, so every ME change
            // produces the same message.
            int CPLid = 0x02000000;

            var updateMessage = _uiUpdateMessageFactory.CreateUpdateMEMessage(this, CPLid);
            UIUpdater.Instance.MessageQueue.Add(updateMessage);
        }

        private void OnUpdateBkgdTransPos(object sender, PropertyChangedEventArgs e)
        {
            IProperty prop = sender as IProperty;

            if (prop != null)
            {
                // Unlike the ME, keyer and partition updates, this message carries the PID of the
                // property that changed.
                int CPLid = (int)prop.PID;

                var updateMessage = _uiUpdateMessageFactory.CreateBkgdTransPosMessage(this, CPLid);
                UIUpdater.Instance.MessageQueue.Add(updateMessage);
            }
        }

        /// <summary>
        /// property change handler for system models - MEs Keyers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateKeyers(object sender, PropertyChangedEventArgs e)
        {
            // A null or non-IProperty sender queues nothing.
            IProperty prop = sender as IProperty;

            if (prop != null)
            {
                UpdateKeyers();
            }
        }

        /// <summary>
        /// queued function to update keyers
        /// </summary>
        private void UpdateKeyers()
        {
            // Shared by property changes and the logical-source-ready handler, and always passes
            // the constant 0x02000000.
            int CPLid = 0x02000000;

            var updateMessage = _uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, CPLid);
            UIUpdater.Instance.MessageQueue.Add(updateMessage);
        }

        /// <summary>
        /// property change handler for system models - MEs Partitions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdatePartitionProperties(object sender, PropertyChangedEventArgs e)
        {
            IProperty prop = sender as IProperty;

            if (prop != null)
            {
                
                // Any of the seven partition properties produces the same message with the
                // constant 0x02000000.
                int CPLid = 0x02000000;

                var updateMessage = _uiUpdateMessageFactory.CreateUpdatePartitionMessage(this, CPLid);
                UIUpdater.Instance.MessageQueue.Add(updateMessage);
            }
        }

        /// <summary>
        /// property change handler for system models - auto transition in process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateAutoTransInProcess(object sender, PropertyChangedEventArgs e)
        {
            IProperty prop = sender as IProperty;

            if (prop != null)
            {
                // Carries the PID of the AutoTransitionInProcess property that changed.
                int CPLid = (int)prop.PID;

                var updateMessage = _uiUpdateMessageFactory.CreateAutoTransInProcessMessage(this, CPLid);
                UIUpdater.Instance.MessageQueue.Add(updateMessage);
            }
        }

        /// <summary>
        /// property change handler for system models - MEs BACKGROUND
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateBackground(object sender, PropertyChangedEventArgs e)
        {
            IProperty prop = sender as IProperty;

            if (prop != null)
            {
                // A null or non-IProperty sender queues nothing.
                UpdateBackground();
            }
        }
        private void UpdateBackground()
        {
            // Background updates pass the constant 0x13000000 whichever background changed.
            int CPLid = 0x13000000;

            var updateMessage = _uiUpdateMessageFactory.CreateUpdateBkgdMessage(this, CPLid);
            UIUpdater.Instance.MessageQueue.Add(updateMessage);
        }

        //its master mg did
        private void UpdateMasterMEDID(int did)
        {
            // The DID itself is the message id, so a cleared master is sent as 0.
            Int32 CPLid = did;

            var updateMessage = _uiUpdateMessageFactory.CreateUpdateMasterMEDID(this, CPLid);
            UIUpdater.Instance.MessageQueue.Add(updateMessage);
        }

        #region commands

        #region Selection
        protected void ExecutePartitionSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // Toggles a partition in the multi-selection and keeps MasterMEDID pointing at one
            // selected partition, or at 0 when the selection is empty.
            if (ViewModel == null)
                return;

            //Frame setup automatically changes state from video to key/fill without contoler do anything

            object parameter = args.Parameter;            
          
            // Unboxing requires the command parameter to be a boxed Int32; any other boxed type
            // throws InvalidCastException.
            Int32 iParameter = (Int32)parameter;
            E_DID updatedDID = (E_DID)iParameter;

            //No master selected yet
            if (ViewModel.MasterMEDID == 0)
            {
                // With no master yet, the clicked partition becomes master and the first entry of
                // the selection.
                ViewModel.MasterMEDID = iParameter;
                ViewModel.AddToSelectedPartitionList(updatedDID);
                UpdateMasterMEDID(ViewModel.MasterMEDID);
            }
            //Master was selected again
            else if (ViewModel.MasterMEDID.Equals(iParameter))
            {
                // Deselecting the master promotes the first remaining entry. For example, with
                // selection [A, B] and master A, clicking A leaves [B] with master B; clicking B
                // afterwards clears the master to 0.
                ViewModel.RemovedFromSelectedPartitionList(updatedDID);

                //No selection, so clear master
                if (ViewModel.SelectedPartitionList.Count == 0)
                {
                    ViewModel.MasterMEDID = 0;
                    UpdateMasterMEDID(ViewModel.MasterMEDID);
                }
                else//Set Master to another selected Partition
                {
                    ViewModel.MasterMEDID = (Int32)ViewModel.SelectedPartitionList[0];
                    UpdateMasterMEDID(ViewModel.MasterMEDID);
                }

                
            }
            else if (!ViewModel.SelectedPartitionList.Contains(updatedDID))
            {
                // Compares ME indexes only: a partition on the master's ME is added without
                // changing the master.
                int masterMEID, masterPartitionID;
                CPLHelper.GetPartitionID((E_DID)ViewModel.MasterMEDID, out masterMEID, out masterPartitionID);

                int newMEID, newPartitionID;
                CPLHelper.GetPartitionID(updatedDID, out newMEID, out newPartitionID);

                if (masterMEID == newMEID)
                {
                    ViewModel.AddToSelectedPartitionList(updatedDID);
                }
                else
                {
                    //if click different Me
                    ViewModel.ClearSelectedPartitionList();
                    ViewModel.MasterMEDID = iParameter;
                    ViewModel.AddToSelectedPartitionList(updatedDID);
                    UpdateMasterMEDID(ViewModel.MasterMEDID);
                }
            }
            else
            {
                // A selected partition that is not the master is removed, and the master stays as
                // it is.
                ViewModel.RemovedFromSelectedPartitionList(updatedDID);
            }
        }
        #endregion

        #region MgEffect Tran Element Selection
        /// <summary>
        /// ExecuteTransElementSelect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecuteTransElementSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // Does nothing without a master and at least one selected partition.
            if (ViewModel.MasterMEDID != 0 
                && ViewModel.SelectedPartitionList.Count > 0)
            {
                // The parameter is a bit position in the TransitionElements mask and must be a
                // boxed int.
                int bitPos = (int)args.Parameter;

                //get bkg's transition id as mark
                int meid_mark;
                int partitionid_mark;
                CPLHelper.GetPartitionID((E_DID)ViewModel.MasterMEDID, out meid_mark, out partitionid_mark);

                // The master partition's mask is the reference. Convert.ToInt16 requires its value
                // to fit in Int16.
                if (SystemResources.Frame.ME[meid_mark].Partitions[partitionid_mark].TransitionElements.Property != null)
                {
                    Int32 newTransElements = Convert.ToInt16(SystemResources.Frame.ME[meid_mark].Partitions[partitionid_mark].TransitionElements.Property);

                    // Whether to clear or set the bit is decided once from the master's mask. Each
                    // selected partition then receives the master's mask with that bit changed,
                    // not its own mask.
                    bool fEnableElement = ViewModel.BitConverterHelper(newTransElements, bitPos);

                    foreach (E_DID partitionDID in ViewModel.SelectedPartitionList)
                    {
                        // Each selected DID is resolved to its own ME and partition, which become
                        // the write target.
                        CPLHelper.GetPartitionID(partitionDID, out meid_mark, out partitionid_mark);

                        //Keyer 1-4 and DSK
                        if ((bitPos >= 1 && bitPos <= 4) ||
                            (bitPos >= 7 && bitPos <= 8))
                        {
                            // Positions 1 to 4 map to keyers 0 to 3. Positions 7 and 8 are shifted
                            // by 2 to targets 5 and 6, which map to keyers 4 and 5. For example,
                            // bitPos 8 gives targetBitPos 6 and checks Keyers[5].
                            int targetBitPos = bitPos;

                            CPLHelper.GetPartitionID(partitionDID, out meid_mark, out partitionid_mark);

                            //DSk index 3-4
                            if (bitPos >= 7 && bitPos <= 8)
                            {
                                targetBitPos = bitPos - 2;
                            }

                            if (SystemResources.Frame.ME[meid_mark].Keyers[targetBitPos - 1].SplitAssign.Property != null)
                            {
                                eMEPartitionType meSplitAssign = (eMEPartitionType)Enum.ToObject(
                                    typeof(eMEPartitionType),
                                    Convert.ToInt16(SystemResources.Frame.ME[meid_mark].Keyers[targetBitPos - 1].SplitAssign.Property));

                                // A keyer with SplitAssign Foreground allows the change on any
                                // partition, Split only on partition 0, and Matte only on
                                // partition 1. Otherwise continue leaves that partition untouched.
                                // When SplitAssign has no value, no check is made.
                                if (!(meSplitAssign.Equals(eMEPartitionType.Foreground)
                                    || (partitionid_mark == 0 && meSplitAssign.Equals(eMEPartitionType.Split))
                                    || (partitionid_mark == 1 && meSplitAssign.Equals(eMEPartitionType.Matte))
                                    ))
                                {
                                    continue;
                                }
                            }
                        }

                        if (fEnableElement)
                        {
                            // Clears the bit by subtracting 2^bitPos. For example, a mask of 5
                            // with bitPos 2 gives 5 - 4 = 1, provided BitConverterHelper reports
                            // that bit as set.
                            UInt16 bitMask = (UInt16)(newTransElements - Math.Pow(2, bitPos));

                            SystemResources.Frame.ME[meid_mark].Partitions[partitionid_mark].TransitionElements.Property = bitMask;
                        }
                        else
                        {
                            // Sets the bit by adding 2^bitPos. For example, a mask of 1 with
                            // bitPos 2 gives 1 + 4 = 5.
                            SystemResources.Frame.ME[meid_mark].Partitions[partitionid_mark].TransitionElements.Property = (UInt16)(newTransElements + Math.Pow(2, bitPos));
                        }
                    }
                }
            }
        }
        #endregion

        #region Knob Enter
        /// <summary>
        /// On Knob Value Enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // The clicked knob becomes both the dialog's current knob and the page model's master
            // knob.
            _currentKeypadKnob = sender as MMS_Knob_Control;
            PageModel.MasterKnobControl = _currentKeypadKnob;

            IProperty property = _currentKeypadKnob.KnobProperty;

            // The dialog only opens when the knob has a value. It is seeded with that value, the
            // knob title, the knob's limits and, in Tag, the property to write.
            if (_currentKeypadKnob.KnobValue != null)
            {
                _transJogKeypad.Input = _currentKeypadKnob.KnobValue;

                _transJogKeypad.HeaderMsg = _currentKeypadKnob.Title.ToString();

                _transJogKeypad.Tag = property;

                _transJogKeypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                _transJogKeypad.KnobMin = _currentKeypadKnob.KnobValueMin;

                // While the modal dialog is open, knob movements are mirrored into its text.
                // ShowDialog blocks until the dialog closes, and the mirroring is then detached.
                _currentKeypadKnob.KnobValueChanged += OnKnobValueChanged;

                _transJogKeypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKnobValueChanged;
            }
        }

        protected void OnTransJogKeypadEnter(object sender, object Value)
        {
            // Takes the dialog from the sender and reads the target property from its Tag, so the
            // property is always the one set when the knob opened the dialog.
            _transJogKeypad = (SWR_Num_Input)sender;

            IProperty updateProperty = _transJogKeypad.Tag as IProperty;
            _transJogKeypad.Visibility = Visibility.Collapsed;
            // Clearing the master knob ends knob ownership once the value is committed; Cancel
            // does the same.
            PageModel.MasterKnobControl = null;

            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me = 0;
                int partition = 0;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    CPLHelper.GetPartitionID(did, out me, out partition);

                    // A value for which MMSMasterHelper.IsDot is true restores each partition's
                    // default for the dialog's DataType. Any other value is written as is to
                    // State[PID] of every selected partition.
                    if (MMSMasterHelper.IsDot(Value))
                    {
                        SystemResources.Frame.ME[me].Partitions[partition].State[updateProperty.PID].SetDefaultProperty(_transJogKeypad.DataType);
                    }
                    else
                        SystemResources.Frame.ME[me].Partitions[partition].State[updateProperty.PID].Property = Value;
                }
            }
        }

        protected void OnTransJogKeypadCancel(object sender)
        {
            // Only releases the master knob; nothing is written.
            PageModel.MasterKnobControl = null;
        }

        protected void OnKnobValueSet(object sender, object Value)
        {
            // The sender must be an MMS_Knob_Control because of the direct cast. The knob is made
            // master knob if it is not already.
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;

            if (PageModel.MasterKnobControl != knobControl)
                PageModel.MasterKnobControl = knobControl;

            IProperty property = knobControl.KnobProperty;

            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me = 0;
                int partition = 0;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    CPLHelper.GetPartitionID(did, out me, out partition);
                    // When the knob reports IsKnobHardware, each partition's state entry gets
                    // SetType SHK_APPLY before the value is written.
                    if (knobControl.IsKnobHardware)
                    {
                        SystemResources.Frame.ME[me].Partitions[partition].State[property.PID].SetType = E_Cpl2SetType.SHK_APPLY;
                    }
                    // The same value is written to the knob property's PID on every selected
                    // partition. An empty selection writes nothing.
                    SystemResources.Frame.ME[me].
                   Partitions[partition].State[property.PID].Property = Value;
                }
            }
        }
        #endregion

        #region Keypad
        /// <summary>
        /// OnKeypadCancel
        /// </summary>
        /// <param name="sender"></param>
        protected void OnKeypadCancel(object sender)
        {
            // Unchecks the group that opened the rate dialog; nothing is written.
            _currentKeypadParamGrp.IsChecked = false;
        }

        /// <summary>
        /// OnKeypadEnter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnKeypadEnter(object sender, object Value)
        {
            // Commits a rate dialog entry. The target property in Tag decides between partition
            // state and keyer state.
            _keypad = (SWR_Num_Input)sender;

            IProperty updateProperty = _keypad.Tag as IProperty;

            int me = 0, partition, keyer;

            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                if (!MMSMasterHelper.IsDot(Value))
                {
                    // The entry is a SecFrame. Setting LineRate to the current FrameRate before
                    // the float conversion makes the stored Float follow the present video mode.
                    SecFrame newFloat = (SecFrame)Value;
                    newFloat.LineRate = _viewModel.FrameRate;
                    Float property = new Float((float)newFloat);

                    // When the DID's masked bits equal 0x03000000, the value goes to State[PID] of
                    // each selected partition.
                    if (((Int32)updateProperty.DID & 0x0F000000) == 0x03000000)
                    {
                        foreach (E_DID did in ViewModel.SelectedPartitionList)
                        {

                            CPLHelper.GetPartitionID(did, out me, out partition);

                            SystemResources.Frame.ME[me].
                                Partitions[partition].State[updateProperty.PID].Property =
                                property;
                        }
                    }
                    else
                    {
                        // Otherwise the keyer index comes from the property's DID and the ME index
                        // from each selected partition. For example, a keyer-2 property with
                        // partitions selected on ME 1 writes ME[1].Keyers[2]. Two partitions on
                        // the same ME write that keyer twice.
                        CPLHelper.GetKeyerID(updateProperty.DID, out me, out keyer, true);

                        foreach (E_DID did in ViewModel.SelectedPartitionList)
                        {

                            CPLHelper.GetMEID(did, out me, true);

                            SystemResources.Frame.ME[me].
                                Keyers[keyer].State[updateProperty.PID].Property =
                                property;
                        }
                    }
                }
                else
                {
                    // For an IsDot entry the same routing applies, but SetDefaultProperty with the
                    // dialog's DataType is used instead of a value.
                    if (((Int32)updateProperty.DID & 0x0F000000) == 0x03000000)
                    {
                        foreach (E_DID did in ViewModel.SelectedPartitionList)
                        {

                            CPLHelper.GetPartitionID(did, out me, out partition);

                            SystemResources.Frame.ME[me].
                                Partitions[partition].State[updateProperty.PID].SetDefaultProperty(_keypad.DataType);
                        }
                    }
                    else
                    {
                        CPLHelper.GetKeyerID(updateProperty.DID, out me, out keyer, true);

                        foreach (E_DID did in ViewModel.SelectedPartitionList)
                        {

                            CPLHelper.GetMEID(did, out me, true);

                            SystemResources.Frame.ME[me].
                                Keyers[keyer].State[updateProperty.PID].SetDefaultProperty(_keypad.DataType);
                        }
                    }
                }
            }

            // Runs on every Enter, even with an empty selection, so the dialog hides and the group
            // unchecks either way.
            _keypad.Visibility = Visibility.Collapsed;
            _currentKeypadParamGrp.IsChecked = false;
        }
        /// <summary>
        /// ExecuteAutoTransRateEnter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecuteAutoTransRateEnter(object sender, ExecutedRoutedEventArgs args)
        {
            // Needs a master partition. The parameter group that raised the command must be the
            // OriginalSource; it is recorded and checked while the dialog is open.
            if (ViewModel.MasterMEDID != 0)
            {
                _currentKeypadParamGrp = args.OriginalSource as Parameter_Group.MMS_Parameter_Group_Event;
                _currentKeypadParamGrp.IsChecked = true;

                int me, partition;
                CPLHelper.GetPartitionID((E_DID)ViewModel.MasterMEDID, out me, out partition);
                // Reads the master partition's auto-transition rate. With no value, the dialog
                // does not open.
                IProperty property = SystemResources.Frame.ME[me].Partitions[partition].AutoTransitionRate;

                if (property.Property != null)
                {
                    Float defaultRate = (Float)property.Property;
                    // Converts the stored Float into a SecFrame at the current frame rate so the
                    // dialog can show it. IsInput is set on it before it is handed to the dialog.
                    SecFrame currRate = new SecFrame((float)defaultRate, _viewModel.FrameRate);
                    currRate.IsInput = true;

                    _keypad.Input = currRate;
                    _keypad.Tag = property;

                    _keypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/TransRate").InnerText;

                    // Dialog limits for the rate are 0 to 999.
                    _keypad.KnobMax = 999;
                    _keypad.KnobMin = 0;

                    // Mirrors the group's first field into the dialog text while the modal dialog
                    // is open. OnStopUpdateParamGrpKeypad removes this again.
                    _currentKeypadParamGrp.Field1Changed += OnField1Changed;
                    _keypad.ShowDialog();
                }
            }
        }

        /// <summary>
        /// ExecuteKeyerAutoTransRateChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecuteKeyerAutoTransRateChange(object sender, ExecutedRoutedEventArgs args)
        {
            Parameter_Group.MMS_Parameter_Group_Event keypadParam = args.OriginalSource as Parameter_Group.MMS_Parameter_Group_Event;

            if (keypadParam != null)
            {
                // The keyer comes from the parameter group's KeyerModel; a group without one does
                // nothing.
                KeyerModel keyerModel = keypadParam.DataContext as KeyerModel;

                if (keyerModel != null)
                {
                    if (ViewModel.MasterMEDID != 0)
                    {
                        _currentKeypadParamGrp = keypadParam;
                        _currentKeypadParamGrp.IsChecked = true;

                        int keyerIndex = keyerModel.KeyIndex;
                        int me;
                        // The ME index comes from the master DID, so the dialog starts from the
                        // master ME's keyer rate. The Enter handler then routes by this property's
                        // DID.
                        CPLHelper.GetMEID((E_DID)ViewModel.MasterMEDID, out me, true);
                        IProperty property = SystemResources.Frame.ME[me].Keyers[keyerIndex].AutoTransitionRate;

                        if (property.Property != null)
                        {
                            Float defaultRate = (Float)property.Property;
                            SecFrame currRate = new SecFrame((float)defaultRate, _viewModel.FrameRate);
                            currRate.IsInput = true;

                            // Same dialog setup as ExecuteAutoTransRateEnter, with the keyer's
                            // rate property in Tag.
                            _keypad.Input = currRate;
                            _keypad.Tag = property;

                            _keypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/TransRate").InnerText;

                            _keypad.KnobMax = 999;
                            _keypad.KnobMin = 0;

                            _currentKeypadParamGrp.Field1Changed += OnField1Changed;
                            _keypad.ShowDialog();
                        }
                    }
                }
            }
        }
        #endregion


        #region Cut 
        /// <summary>
        /// ExecutePerformKeyerCut
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecutePerformKeyerCut(object sender, ExecutedRoutedEventArgs args)
        {
            CustomControls.MMS_Button button = args.OriginalSource as CustomControls.MMS_Button;

            if (button != null)
            {
                // The keyer index comes from the button's KeyerModel. Each selected partition's ME
                // cuts that keyer, so partitions on the same ME call PerformCut on the same keyer
                // again.
                KeyerModel keyerModel = button.DataContext as KeyerModel;

                if (keyerModel != null)
                {
                    if (ViewModel.SelectedPartitionList.Count > 0)
                    {
                        int keyerIndex = keyerModel.KeyIndex;
                        int me;

                        Devices.KeyerBase keyer = null;

                        foreach (E_DID did in ViewModel.SelectedPartitionList)
                        {
                            CPLHelper.GetMEID(did, out me, true);
                            keyer = SystemResources.Frame.ME[me].Keyers[keyerIndex] as Devices.KeyerBase;
                            keyer.PerformCut();
                        }
                        
                    }
                }
            }
        }
        #endregion

        #region Auto
        /// <summary>
        /// ExecutePerformKeyerAutoTrans
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecutePerformKeyerAutoTrans(object sender, ExecutedRoutedEventArgs args)
        {
            CustomControls.MMS_Button button = args.OriginalSource as CustomControls.MMS_Button;

            if (button != null)
            {
                // Same routing as ExecutePerformKeyerCut, but calls PerformAutoTrans on the keyer
                // at KeyIndex for each selected partition's ME.
                KeyerModel keyerModel = button.DataContext as KeyerModel;

                if (keyerModel != null)
                {
                    if (ViewModel.SelectedPartitionList.Count > 0)
                    {
                        int keyerIndex = keyerModel.KeyIndex;
                        int me;

                        KeyerBase keyer = null;

                        foreach (E_DID did in ViewModel.SelectedPartitionList)
                        {
                            CPLHelper.GetMEID(did, out me, true);
                            keyer = SystemResources.Frame.ME[me].Keyers[keyerIndex] as KeyerBase;
                            keyer.PerformAutoTrans();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ExecutePerformPartitionCut
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecutePerformPartitionCut(object sender, ExecutedRoutedEventArgs args)
        {
            // Cuts each selected partition; an empty selection does nothing.
            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me, partition;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    CPLHelper.GetPartitionID(did, out me, out partition);
                    SystemResources.Frame.ME[me].Partitions[partition].PerformCut();
                }
            }
        }

        /// <summary>
        /// ExecutePerformPartitionAutoTrans
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecutePerformPartitionAutoTrans(object sender, ExecutedRoutedEventArgs args)
        {
            // Runs only when the source is an MMS_Check_Box and something is selected. Otherwise
            // neither the check box nor any partition changes.
            CustomControls.MMS_Check_Box checkBox = args.OriginalSource as CustomControls.MMS_Check_Box;
            if (checkBox != null && ViewModel.SelectedPartitionList.Count > 0)
            {
                // Inverts the check box's current IsChecked value before the transitions start.
                checkBox.IsChecked = !checkBox.IsChecked.Value;

                int me, partition;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    CPLHelper.GetPartitionID(did, out me, out partition);

                    // Starts an auto transition on each selected partition.
                    SystemResources.Frame.ME[me].Partitions[partition].PerformAutoTrans();
                }
            }
        }
        #endregion

        #region PresetBlack
        /// <summary>
        ///  ExecutePresetBlack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecutePresetBlack(object sender, ExecutedRoutedEventArgs args)
        {
            // Calls PresetBlack on each selected partition; an empty selection does nothing.
            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me, partition;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    CPLHelper.GetPartitionID(did, out me, out partition);
                    SystemResources.Frame.
                                ME[me].Partitions[partition].PresetBlack();
                }
            }
        }
        #endregion

        #region Transition Type Assign
        /// <summary>
        /// ExecuteTransitionTypeAssign
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void ExecuteTransitionTypeAssign(object sender, ExecutedRoutedEventArgs args)
        {
            // The parameter must unbox to eMETransitionType. It is written as an Int16 to
            // TransitionType on each selected partition.
            eMETransitionType transitionAssign = (eMETransitionType)args.Parameter;

            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me, partition;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    CPLHelper.GetPartitionID(did, out me, out partition);
                    SystemResources.Frame.ME[me].Partitions[partition].TransitionType.Property 
                        = (Int16)transitionAssign;
                }
            }
        }


        /// <summary>
        /// Needs a master. The new value is the negation of the master's PvwTransOn, and it is
        /// written to every selected partition. For example, a master at false sets every selected
        /// partition to true, whatever each held before.
        /// </summary>
        protected void ExecuteTransitionPVWEnable(object sender, ExecutedRoutedEventArgs args)
        {
            if(ViewModel.MasterMEDID != 0)
            {
                int partition, me;
                CPLHelper.GetPartitionID((E_DID)ViewModel.MasterMEDID, out me, out partition);
                IProperty property =
                    SystemResources.Frame.ME[me].Partitions[partition].PvwTransOn;
                if (property.Property != null && ViewModel.SelectedPartitionList.Count > 0)
                {
                    bool isEnabled =
                        !Convert.ToBoolean(property.Property);

                    foreach (E_DID did in ViewModel.SelectedPartitionList)
                    {
                        CPLHelper.GetPartitionID(did, out me, out partition);
                        SystemResources.Frame.ME[me].Partitions[partition].State[property.PID].Property
                          = isEnabled;
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// OnField1Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnField1Changed(object sender, object Value)
        {
            // Copies the parameter group's field value into the rate dialog text as a string.
            if (_keypad != null)
            {
                _keypad.UpdateTextInput(Value.ToString());
            }
        }

        /// <summary>
        /// OnStopUpdateKnobKeypad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnStopUpdateKnobKeypad(object sender, object Value)
        {
            // Stops mirroring knob changes into the knob dialog. OnTransJogKeypadTrim attaches it
            // again when the dialog reports IsUpdateStopAwhile.
            _currentKeypadKnob.KnobValueChanged -= OnKnobValueChanged;
        }

        /// <summary>
        /// OnStopUpdateParamGrpKeypad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnStopUpdateParamGrpKeypad(object sender, object Value)
        {
            // Stops mirroring the group field into the rate dialog; OnKeypadTrim attaches it
            // again.
            _currentKeypadParamGrp.Field1Changed -= OnField1Changed;
        }

        /// <summary>
        /// Writes rate values live while the rate dialog trims, using the same DID routing as
        /// OnKeypadEnter.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;

            IProperty updateProperty = _keypad.Tag as IProperty;

            // Attaches the field mirroring again when the dialog reports IsUpdateStopAwhile.
            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadParamGrp.Field1Changed += OnField1Changed;
            }

            // Value is cast to SecFrame and converted at the current frame rate before the
            // selection is checked.
            SecFrame newFloat = (SecFrame)Value;
            newFloat.LineRate = _viewModel.FrameRate;
            
            Float property = new Float((float)newFloat);

            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me = 0, partition, keyer;
                
                // On the partition path, IsDot values are skipped and no default is applied.
                if (((Int32)updateProperty.DID & 0x0F000000) == 0x03000000)
                {
                    //look for target on current ME
                    foreach (E_DID did in ViewModel.SelectedPartitionList)
                    {
                        //Trim jog after keypad entry will exception segfault
                        if (!MMSMasterHelper.IsDot(Value))
                        {
                            CPLHelper.GetPartitionID(did, out me, out partition);
                            SystemResources.Frame.ME[me].
                                Partitions[partition].State[updateProperty.PID].Property = property;
                        }
                    }
                }
                else
                {
                    // On the keyer path, the keyer index comes from the property's DID and the ME
                    // index from each partition's DID. An IsDot value restores the default there.
                    CPLHelper.GetKeyerID(updateProperty.DID, out me, out keyer, true);

                    foreach (E_DID did in ViewModel.SelectedPartitionList)
                    {
                        CPLHelper.GetPartitionID(did, out me, out partition);
                        if (MMSMasterHelper.IsDot(Value))
                        {
                            SystemResources.Frame.ME[me].
                           Keyers[keyer].State[updateProperty.PID].SetDefaultProperty(_keypad.DataType);
                        }
                        else
                        SystemResources.Frame.ME[me].
                       Keyers[keyer].State[updateProperty.PID].Property = property;
                    }
                }
            }
        }

        protected void OnTransJogKeypadTrim(object sender, object Value)
        {
            // Writes knob values live to State[PID] of each selected partition. Value is passed
            // through unconverted, unlike the rate path.
            _transJogKeypad = (SWR_Num_Input)sender;

            // Attaches the knob-to-dialog mirroring again when the dialog reports
            // IsUpdateStopAwhile.
            if(_transJogKeypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKnobValueChanged;
            }
            
            IProperty updateProperty = _transJogKeypad.Tag as IProperty;

            if (ViewModel.SelectedPartitionList.Count > 0)
            {
                int me = 0, partition = 0;

                foreach (E_DID did in ViewModel.SelectedPartitionList)
                {
                    //Trim jog after keypad entry will exception segfault
                    if (!MMSMasterHelper.IsDot(Value))
                    {
                        CPLHelper.GetPartitionID(did, out me, out partition);
                        SystemResources.Frame.ME[me].Partitions[partition].State[updateProperty.PID].Property = Value;
                    }
                }
            }
        }

        protected void OnKnobValueChanged(object sender, object Value)
        {
            // Shows the knob's new value in the knob dialog text as a string.
            _transJogKeypad.UpdateTextInput(Value.ToString());
        }

        #endregion

        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            // Queues both refreshes when the base page reports the logical source list ready, and
            // once more from SubscribeToLogicalSrcList.
            UpdateKeyers();
            UpdateBackground();
        }
    }
}
