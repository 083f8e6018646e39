/*
 * Runs the engineering switcher tally setup page: it listens for changes on shared tally models
 * under SystemResources.Frame and turns each change into a UI update message on UIUpdater's queue.
 * Change handlers don't touch the view directly; each one asks EngTallyUpdateMessageFactory for a
 * message bound to this page and queues it. Routed command handlers copy the chosen item's index
 * or value into the view model, which drives the selected tally group, relay, color, suite and
 * calculation. The keyboard and keypad dialogs are created in OnLoaded and used to rename
 * calculations and to write engineering source IDs into the selected relay through SetEngID.
 * Subscribe must run before changes can reach the page, and CleanUpResources undoes it with the
 * matching Unsubscribe calls.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using Devices;
using SharedEnums;
using System.ComponentModel;
using System.Threading;
using UIShared.UIUpdate;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public partial class Eng_SwitcherTally : PageBase
    {
        /// <summary>
        /// Commands owned by this page type; the Execute handlers below cast e.Parameter to the
        /// item the command was raised for and mostly ignore a parameter of any other type.
        /// </summary>
        public static RoutedCommand FuncSelect = new RoutedCommand("FuncSelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand ChangeCalcName = new RoutedCommand("ChangeCalcName", typeof(Eng_SwitcherTally));
        public static RoutedCommand TallyRelaySelect = new RoutedCommand("TallyRelaySelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand EngSourceSelect = new RoutedCommand("EngSourceSelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand TallyGroupSelect = new RoutedCommand("TallyGroupSelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand TallyColorSelect = new RoutedCommand("TallyColorSelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand TributarySelect = new RoutedCommand("TributarySelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand MVSuiteSelect = new RoutedCommand("MVSuiteSelect", typeof(Eng_SwitcherTally));
        public static RoutedCommand TallySystemSelect = new RoutedCommand("TallySystemSelect", typeof(Eng_SwitcherTally));

        // **************************************************************
        // ***********************  PageBase  ***************************
        // **************************************************************
        private EngSwitcherTallyVM _viewModel;
        /// <summary>
        /// Kept in a field so that the same delegate passed to SubscribeToEngineeringSources can
        /// later be handed to UnsubscribeFromEngineeringSources.
        /// </summary>
        private EventHandler engListReadyHandler;
        /// <summary>
        /// Both dialogs are built once in OnLoaded's dispatched work and reused for every command,
        /// so the handlers that open them rely on that work having run.
        /// </summary>
        private SWR_Keyboard_Input keyboard;
        private SWR_Num_Input keypad;
        /// <summary>
        /// Knob that opened the keypad; OnKeypadTrim and OnStopUpdateTextInput attach and detach
        /// its KnobValueChanged mirror through this field.
        /// </summary>
        private MMS_Master.CustomControls.MMS_Knob_Control currentKeypadKnob;
        /// <summary>
        /// Holds the tab index minus one, before any remapping, so 0 means the on-air calculation
        /// tab that UpdateOnAirSuite refreshes.
        /// </summary>
        private int selectedTab = 0;
        private EngTallyUpdateMessageFactory uiUpdateMessageFactory = new EngTallyUpdateMessageFactory();

        public Eng_SwitcherTally()
        {
            // DataContext is set before InitializeComponent so bindings resolve as the element
            // tree is built; _viewModel is then taken from the static Instance.
            this.DataContext = new EngSwitcherTallyVM();
            _viewModel = EngSwitcherTallyVM.Instance;
            InitializeComponent();
        }

        /// <summary>
        /// The setter casts, so assigning a PageModelBase that isn't an EngSwitcherTallyVM throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (EngSwitcherTallyVM)value; }
        }

        public EngSwitcherTallyVM ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// The new thread only posts the setup to the UI dispatcher at Background priority, so it
        /// runs on the UI thread after pending higher-priority work. The lock is held only while
        /// posting, not while the posted lambda runs.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Thread t = new Thread(delegate()
                {
                    try
                    {
                        lock (this)
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                            {
                                Subscribe();
                                // Hands the page's Source_List element to the view model.
                                ViewModel.TallySourceListInstance = Source_List;
                                keyboard = new SWR_Keyboard_Input();
                                keyboard.InputLimit = 10;
                                keyboard.Owner = Application.Current.MainWindow;
                                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
                                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);
                                keypad = new SWR_Num_Input();
                                keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                                keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                                keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
                                keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                                keypad.Owner = Application.Current.MainWindow;
                                // Registers the page's Knob in slot 0 of the view model's knob
                                // list.
                                ViewModel.KnobControls[0] = Knob;
                                // Detaching OnLoaded keeps this one-time setup from running again
                                // on a later load, which would create new dialogs and add event
                                // handlers a second time.
                                this.Loaded -= new RoutedEventHandler(OnLoaded);
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only failures while posting land here; an exception thrown inside the
                        // dispatched lambda surfaces on the dispatcher instead.
                        LogNut.LogManager.LogException(ex);
                    }
                });
                t.Start();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            // Handlers are removed before the Reset calls, and every Subscribe step has a matching
            // Unsubscribe step here.
            Unsubscribe();
            ResetTallyCalcState();
            ResetTallyTypeState();
            ResetTallyRelayBlkState();
            ResetTallyRelayColorState();
            ResetTallyRelayInstanceState();
            ResetTallyMVColorState();
            ResetEngSetupState();
            ResetSystemConfigState();
            ResetSystemConfigSuite2State();
            ResetSystemConfigSuite3State();
            ResetSystemConfigSuite4State();
        }

        /// <summary>
        /// The subscription and the suite refresh are posted to the dispatcher, while
        /// base.Resubscribe runs at once. When called on the UI thread, the base call therefore
        /// finishes before Subscribe runs.
        /// </summary>
        public override void Resubscribe()
        {
            Thread t = new Thread(delegate()
            {
                try
                {
                    lock (this)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                        {
                            Subscribe();
                            ViewModel.UpdateSuiteProperty();
                            // UpdateOnAirSuite reads ViewModel.CurrentSuite, so it runs after the
                            // suite property has been refreshed.
                            UpdateOnAirSuite();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            });
            t.Start();
            base.Resubscribe();
        }

        /// <summary>
        /// Each call adds every handler again. A second Subscribe without an Unsubscribe in between
        /// makes one model change queue two messages.
        /// </summary>
        private void Subscribe()
        {
            SubscribeToEngSrcList();
            SubscribeToSuiteProperty();
            SubscribeToRelayProperty();
            SubscribeToTallyColorProperty();
            SubscribeToTallyMVColorProperty();
            SubscribeToCalculationProperty();
        }

        private void Unsubscribe()
        {
            UnsubscribeFromEngSrcList();
            UnsubscribeToSuiteProperty();
            UnsubscribeToRelayProperty();
            UnsubscribeToTallyColorProperty();
            UnsubscribeToTallyMVColorProperty();
            UnsubscribeToCalculationProperty();
        }

        // **************************************************************
        // ************************  Suite Property   *******************
        // **************************************************************
        private void SubscribeToSuiteProperty()
        {
            (SystemResources.Frame.EngSetups.EngLogon.EICLoginMode as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnSuitePropertyChanged);
        }

        /// <summary>
        /// Removal with a freshly built delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        private void UnsubscribeToSuiteProperty()
        {
            (SystemResources.Frame.EngSetups.EngLogon.EICLoginMode as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnSuitePropertyChanged);
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnSuitePropertyChanged);
        }

        // **************************************************************
        // ************************  Calc Type Property  ***************
        // **************************************************************
        private void SubscribeToCalculationProperty()
        {
            // For each calculator, its suite, on/off and name changes share the calculation
            // update, and a type change gets its own message. Each nested TallyType entry routes
            // every trib property to a separate handler, except that both aux tribs share
            // OnAuxPropertyChanged. Each listed property object must implement
            // INotifyPropertyChanged, or the as cast yields null and the += throws.
            foreach (TallyCalc calc in SystemResources.Frame.TallyCalculator)
            {
                (calc.SuiteID as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                (calc.CalcOn as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                (calc.CalcName as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                (calc.CalcType as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyTypeChanged);

                foreach (TallyCalc tallyType in calc.TallyType)
                {
                    (tallyType.CalcLevel as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnMEIndexChanged);
                    (tallyType.METallyTrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnMETallyTribChanged);
                    (tallyType.MELapTallyTrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnLapTallyTribChanged);
                    (tallyType.BusIsoMETallyTrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnBusMETallyTribChanged);
                    (tallyType.AuxTallyTrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnAuxPropertyChanged);
                    (tallyType.BusIsoAuxTallyTrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnAuxPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Walks the same collections as SubscribeToCalculationProperty; if the collections changed
        /// in between, handlers on entries that were removed stay attached.
        /// </summary>
        private void UnsubscribeToCalculationProperty()
        {
            foreach (TallyCalc calc in SystemResources.Frame.TallyCalculator)
            {
                (calc.SuiteID as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                (calc.CalcOn as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                (calc.CalcName as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                (calc.CalcType as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyTypeChanged);

                foreach (TallyCalc tallyType in calc.TallyType)
                {
                    (tallyType.CalcLevel as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnMEIndexChanged);
                    (tallyType.METallyTrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnMETallyTribChanged);
                    (tallyType.MELapTallyTrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnLapTallyTribChanged);
                    (tallyType.BusIsoMETallyTrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnBusMETallyTribChanged);
                    (tallyType.AuxTallyTrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnAuxPropertyChanged);
                    (tallyType.BusIsoAuxTallyTrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnAuxPropertyChanged);
                }
            }
        }

        // **************************************************************
        // ************************  Property Relay ***************
        // **************************************************************
        private void SubscribeToRelayProperty()
        {
            // Every relay in every tally group reports number changes as a relay-number update.
            // Its CalculationContrib shares the calculation update with the camera and MV color
            // entries.
            foreach (TallyRelayBlk tgroup in SystemResources.Frame.TallyRelayBlks)
            {
                foreach (TallyRelayBlk relay in tgroup.RelayInstance)
                {
                    (relay.RelayNum as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnRelayTallyPropertyChanged);
                    (relay.CalculationContrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                }
            }
        }

        private void UnsubscribeToRelayProperty()
        {
            foreach (TallyRelayBlk tgroup in SystemResources.Frame.TallyRelayBlks)
            {
                foreach (TallyRelayBlk relay in tgroup.RelayInstance)
                {
                    (relay.RelayNum as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnRelayTallyPropertyChanged);
                    (relay.CalculationContrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                }
            }
        }

        private void SubscribeToEngSrcList()
        {
            // The list subscription comes before the ready handler is registered.
            SystemResources.Frame.ListCollection.EngSourceList.Subscribe();
            engListReadyHandler = new EventHandler(OnEngSourceListReady);
            SubscribeToEngineeringSources(engListReadyHandler);
        }

        private void UnsubscribeFromEngSrcList()
        {
            UnsubscribeFromEngineeringSources(engListReadyHandler);
            // Removing the equal delegate from the field itself leaves the field null, so the next
            // SubscribeToEngSrcList builds a new one. The field has to be used by the call above
            // before this line clears it.
            engListReadyHandler -= new EventHandler(OnEngSourceListReady);
            SystemResources.Frame.ListCollection.EngSourceList.Unsubscribe();
        }

        // **************************************************************
        // ************************  Property Color ***************
        // **************************************************************
        private void SubscribeToTallyColorProperty()
        {
            // Camera color calculation contributions only ever raise the generic calculation
            // update.
            foreach (TallyCameraColor cameraColor in SystemResources.Frame.TallyCameraColor)
            {
                foreach (TallyCameraColor c in cameraColor.Calc)
                {
                    (c.CalculationContrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                }
            }
        }

        private void UnsubscribeToTallyColorProperty()
        {
            foreach (TallyCameraColor cameraColor in SystemResources.Frame.TallyCameraColor)
            {
                foreach (TallyCameraColor c in cameraColor.Calc)
                {
                    (c.CalculationContrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                }
            }
        }

        private void SubscribeToTallyMVColorProperty()
        {
            // MV color calculation contributions feed the same calculation update as the camera
            // colors.
            foreach (TallyMVColor mvColor in SystemResources.Frame.TallyMVColor)
            {
                foreach (TallyMVColor c in mvColor.Calc)
                {
                    (c.CalculationContrib as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                }
            }
        }

        private void UnsubscribeToTallyMVColorProperty()
        {
            foreach (TallyMVColor mvColor in SystemResources.Frame.TallyMVColor)
            {
                foreach (TallyMVColor c in mvColor.Calc)
                {
                    (c.CalculationContrib as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnTallyCalcPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Each of these handlers ignores sender and args and only queues a factory-made message
        /// for this page, so a burst of N changes queues N messages.
        /// </summary>
        private void OnSuitePropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateSuiteMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnTallyCalcPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateCalculationMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnRelayTallyPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateRelayNumberMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnTallyTypeChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateTallyTypeMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnMETallyTribChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateOutputTallyMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnLapTallyTribChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateLookAheadTallyMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnBusMETallyTribChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateBusTallyMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnAuxPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateAuxMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnMEIndexChanged(object sender, PropertyChangedEventArgs e)
        {
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateCalcLevelMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        /// <summary>
        /// Ignores its arguments and queues an engineering-source-list message built with response
        /// type 16.
        /// </summary>
        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            int responseType = 16;
            var uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateEngSrcListMessage(this, responseType);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }
        
        private void OnExecuteFuncSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // A null or non-FeatureBaseModel parameter does nothing; otherwise the item applies
            // its own value.
            FeatureBaseModel item = e.Parameter as FeatureBaseModel;

            if (item != null)
            {
                item.SetValue();
            }
        }


        // **************************************************************
        // ************************  TALLY SYSTEM  ***************
        // **************************************************************
        private void ExecuteTallySystemSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // Enum.Parse takes the parameter's string form. For example, "Relay" gives
            // TallySystem.Relay and sets IsRelaySelected to true. A numeric string is also
            // accepted, an unknown name throws ArgumentException, and a null parameter fails at
            // ToString.
            TallySystem systemSelect = (TallySystem)Enum.Parse(typeof(TallySystem), e.Parameter.ToString());
            ViewModel.CurrentTallySystem = systemSelect;

            if (systemSelect == TallySystem.Relay) ViewModel.IsRelaySelected = true;
            else ViewModel.IsRelaySelected = false;
        }

        // **************************************************************
        // ************************  Relay ENG Source ***************
        // **************************************************************
        private void OnExecuteEngSourceSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            EngSourceModel item = e.Parameter as EngSourceModel;
            // A null or non-EngSourceModel parameter writes ID 0 to the selected relay instead of
            // being ignored.
            int engSrcID = item == null ? 0 : item.EngID;
            SetEngID(engSrcID);
        }

        private void OnSourceIDSelect(int engID)
        {
            SetEngID(engID);
        }

        private void SetEngID(int engID)
        {
            // Both indexes come from the view model. For example, SelectedTGIndex 2,
            // SelectedRelay.Index 5 and engID 37 give
            // TallyRelayBlks[2].RelayInstance[5].RelayNum.Property = 37. A null SelectedRelay or
            // an out-of-range index throws. While subscribed, a raised RelayNum change comes back
            // as a relay-number update.
            SystemResources.Frame.TallyRelayBlks[ViewModel.SelectedTGIndex].RelayInstance[ViewModel.SelectedRelay.Index].RelayNum.Property = engID;
        }

        private void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            // A checked button is scrolled into view only while auto lock is off.
            if (!ViewModel.IsAutoLock)
            {
                FrameworkElement ele = sender as FrameworkElement;
                ele.BringIntoView();
            }
        }

        /*
        // **************************************************************
        // **********************  Calculation Setup &  Calc Level ***********
        // **************************************************************
        */
        private void OnExecuteCalcNameChangeCmd(object sender, ExecutedRoutedEventArgs e)
        {
            TallyCalcTabModel item = e.Parameter as TallyCalcTabModel;

            if (item != null)
            {
                // The item rides in Tag so that OnKeyboardEnter can find which calculation to
                // rename when the shared keyboard reports Enter.
                keyboard.Input = item.CalcName;
                keyboard.HeaderMsg = item.CalcTitle;
                keyboard.Tag = item;
                keyboard.ShowDialog();
            }
        }

        /*
        // **************************************************************
        // ****************  Tally Group, Calculation &  Color ***********
        // **************************************************************
        */
        private void OnExecuteTallyGroupSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            TallyGroupModel item = e.Parameter as TallyGroupModel;

            if (item != null)
            {
                // SelectedRelay is left as it is, so SetEngID combines whatever relay index it
                // still holds with this new group index.
                ViewModel.SelectedTGIndex = item.Index;
                ViewModel.RelayList = item.RelayList;
            }
        }

        private void OnExecuteTallyColorSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            TallyColorModel item = e.Parameter as TallyColorModel;

            if (item != null)
            {
                ViewModel.SelectedColorGroup = item.Index;
            }
        }

        private void OnExecuteRelaySelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // Unlike the other select handlers, a non-RelayModelBase parameter is assigned too,
            // which sets SelectedRelay to null.
            ViewModel.SelectedRelay = e.Parameter as RelayModelBase;
        }

        private void OnExecuteMVSuiteSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            TallyMVSuiteModel item = e.Parameter as TallyMVSuiteModel;

            if (item != null)
            {
                ViewModel.SelectedMVSuite = item.Index;
            }
        }
        /*
        // **************************************************************
        // ******** Tally function control on right sides ************
        // **************************************************************
        */
        private void OnExecuteTributarySelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            TributaryModel item = e.Parameter as TributaryModel;

            if (item != null)
            {
                ViewModel.TribIndex = item.Index;
            }
        }

        private void OnMEResetButtonClick(object sender, RoutedEventArgs e)
        {
            // For each tally type of the current calculation, every PID value in METallyPIDDic
            // gets -1; the dictionary keys are not used. Three tally types with four PIDs make
            // twelve writes.
            foreach (TallyCalc tc in SystemResources.Frame.TallyCalculator[ViewModel.CalcIndex].TallyType)
            {
                foreach (KeyValuePair<eTallyType, E_PID> pair in ViewModel.METallyPIDDic)
                {
                    tc.State[pair.Value].Property = (short)-1;
                }
            }
        }

        private void OnAuxResetButtonClick(object sender, RoutedEventArgs e)
        {
            // Same loop as the ME reset, but driven by AuxTallyPIDDic.
            foreach (TallyCalc tc in SystemResources.Frame.TallyCalculator[ViewModel.CalcIndex].TallyType)
            {
                foreach (KeyValuePair<eTallyType, E_PID> pair in ViewModel.AuxTallyPIDDic)
                {
                    tc.State[pair.Value].Property = (short)-1;
                }
            }
        }

        /*
        // **************************************************************
        // *********************** Tab Selection ****************
        // **************************************************************
        */
        private void OnTabSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Maps a tab to a calculation index. SelectedIndex 1 gives 0, the on-air calculation
            // of the current suite. SelectedIndex 2 to 5 give 1 to 4 unchanged. SelectedIndex 6
            // gives 5, shifted to 8. SelectedIndex 0 gives -1, which is written as is.
            int index = (sender as TabControl).SelectedIndex - 1;
            selectedTab = index;

            // Because SelectionChanged bubbles, selection changes in lists inside the tabs also
            // arrive here, and they just recompute the same value from the tab's SelectedIndex.
            if (index == 0)
            {
                // A CurrentSuite outside the four cases keeps the Suite1OnAir default.
                E_TallyCalcId id = E_TallyCalcId.Suite1OnAir;
                switch (ViewModel.CurrentSuite)
                {
                    case SuiteIDType.Suite1:
                        id = E_TallyCalcId.Suite1OnAir;
                        break;
                    case SuiteIDType.Suite2:
                        id = E_TallyCalcId.Suite2OnAir;
                        break;
                    case SuiteIDType.Suite3:
                        id = E_TallyCalcId.Suite3OnAir;
                        break;
                    case SuiteIDType.Suite4:
                        id = E_TallyCalcId.Suite4OnAir;
                        break;
                }

                index = (int)id;
            }
            else if (index >= 5)
            {
                // From the sixth tab onward, indexes move up by three. For example, SelectedIndex
                // 7 gives 6, which becomes 9.
                index = index + 3;
            }

            ViewModel.CalcIndex = index;
        }

        private void UpdateOnAirSuite()
        {
            // Only the on-air tab depends on the suite, so a suite change while another tab is
            // shown leaves CalcIndex alone.
            if (selectedTab == 0)
            {
                E_TallyCalcId id = E_TallyCalcId.Suite1OnAir;
                switch (ViewModel.CurrentSuite)
                {
                    case SuiteIDType.Suite1:
                        id = E_TallyCalcId.Suite1OnAir;
                        break;
                    case SuiteIDType.Suite2:
                        id = E_TallyCalcId.Suite2OnAir;
                        break;
                    case SuiteIDType.Suite3:
                        id = E_TallyCalcId.Suite3OnAir;
                        break;
                    case SuiteIDType.Suite4:
                        id = E_TallyCalcId.Suite4OnAir;
                        break;
                }

                ViewModel.CalcIndex = (int)id;
            }
        }

        private void OnKeyboardEnter(object sender, object value)
        {
            FrameworkElement ele = sender as FrameworkElement;
            // The sender must be a FrameworkElement, or ele is null and the Tag read throws. A
            // non-string value reaches SetCalcName as null.
            TallyCalcTabModel calcModel = ele.Tag as TallyCalcTabModel;

            if (calcModel != null)
            {
                calcModel.SetCalcName(value as string);
            }

            // The dialog is hidden, not closed, so the same window can be shown again for the next
            // rename.
            keyboard.Visibility = Visibility.Hidden;
        }

        private void OnKeyboardCancel(object sender)
        {
            keyboard.Visibility = Visibility.Hidden;
        }

        private void OnEngIDKnobValueSet(object sender, object Value)
        {
            // The direct cast throws InvalidCastException for other sender types, so the null
            // check only catches a null sender.
            MMS_Master.CustomControls.MMS_Knob_Control knob = (MMS_Master.CustomControls.MMS_Knob_Control)sender;

            if (knob != null)
            {
                // Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4, and a
                // null value gives 0.
                SetEngID(Convert.ToInt32(Value));

                // MasterKnobControl is assigned only when it changes.
                if (PageModel.MasterKnobControl != knob)
                {
                    PageModel.MasterKnobControl = knob;
                }
            }
        }

        /* **********************  Knob Control  ***************************** */
        private void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            currentKeypadKnob = sender as MMS_Master.CustomControls.MMS_Knob_Control;
            MMS_Master.CustomControls.MMS_Knob_Control ctl = currentKeypadKnob;
            // The knob becomes the master before the keypad opens, even when KnobValue is null and
            // no keypad appears; OnKeypadEnter and OnKeypadCancel set it back to null.
            PageModel.MasterKnobControl = ctl;

            // The keypad starts from the knob's value and limits. The value must fit in a short.
            // The knob's changes are then mirrored into the keypad text until
            // OnStopUpdateTextInput detaches the handler or the keypad closes.
            if (ctl.KnobValue != null)
            {
                // For example, a knob value of 40000 throws OverflowException here, before any
                // handler is attached.
                keypad.Input = Convert.ToInt16(currentKeypadKnob.KnobValue);
                keypad.HeaderMsg = ctl.Title.ToString();
                keypad.KnobMax = ctl.KnobValueMax;
                keypad.KnobMin = ctl.KnobValueMin;
                currentKeypadKnob.KnobValueChanged += new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                // ShowDialog blocks until the keypad returns, and the removal on the next line
                // then undoes the mirror attached just above.
                keypad.ShowDialog();
                currentKeypadKnob.KnobValueChanged -= new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
        }

        private void OnKeypadTrim(object sender, object Value)
        {
            // Takes the keypad from the sender, which is the instance created in OnLoaded when the
            // event comes from it.
            keypad = (SWR_Num_Input)sender;

            // If TextInput still disable
            if (keypad.IsUpdateStopAwhile)
            {
                // Re-attaches the knob-to-text mirror that OnStopUpdateTextInput removed.
                currentKeypadKnob.KnobValueChanged += new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }

            // Values for which MMSMasterHelper.IsDot returns true are not written. Otherwise a
            // trim writes the ID at once, while the keypad stays open.
            if (!MMSMasterHelper.IsDot(Value))
            {
                // "12" becomes 12; an empty or non-numeric string throws FormatException.
                SetEngID(Convert.ToInt32(Value));
            }
        }

        private void OnKeypadEnter(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;

            if (!MMSMasterHelper.IsDot(Value))
            {
                // Enter applies the value the same way as a trim, then hides the keypad.
                SetEngID(Convert.ToInt32(Value));
            }

            keypad.Visibility = Visibility.Hidden;
            // Clearing the master knob hands control back. Cancel does the same but leaves the
            // keypad's visibility to the keypad itself.
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        private void OnStopUpdateTextInput(object sender, object Value)
        {
            //knob value stop updating TextInput
            currentKeypadKnob.KnobValueChanged -= new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
        }

        private void OnKeypadTextInputUpdated(object sender, object Value)
        {
            // Each knob change is passed to the keypad as text; for example, a knob moved to 42
            // sets the text "42". A null Value throws at ToString.
            keypad.UpdateTextInput(Value.ToString());
        }
    }
}
