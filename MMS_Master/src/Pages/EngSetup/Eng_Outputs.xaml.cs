/*
 * Code-behind for the engineering page that edits how each physical output is set up: its origin
 * (eFixOrigin, ePvwOrigin, eAuxOrigin or eAuxOriginPiggyBack), its origin suite, its aux bus and
 * pairing, its name, blanking, source, clip store channel and router control. Command and click
 * handlers write new values straight into the device properties under SystemResources.Frame,
 * mostly OutputMapping and AuxMappingPerSuite. They treat outputs as neighbour pairs (zero-based 0
 * with 1, 2 with 3), and recover each output's index from the trailing number of its name. Changes
 * on those properties raise PropertyChanged; the handlers here turn each one into a
 * UIUpdateMessage queued on UIUpdater.Instance rather than touching the view directly. Handlers
 * are attached in the constructor and in Resubscribe and detached in CleanUpResources, and modal
 * keypad, keyboard and confirmation dialogs owned by the main window collect user input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.ComponentModel;
using CsLib;
using CplClient;
using Devices;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Parameter_Group;
using SharedEnums;
using System.Threading;
using UIShared.UIUpdate;
using DesignerProperties = CsLib.DesignerProperties;
using Frame = Devices.Frame;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// Interaction logic for Eng_Outputs.xaml
    /// </summary>
    public partial class Eng_Outputs : PageBase
    {
        #region Public Commands
        /// <summary>
        /// Routed commands raised by the page's controls. The handlers with matching names, such as
        /// ExecuteOutputTypeSelect for OutputTypeSelect, read the chosen value from the command's
        /// Parameter or the sending control from OriginalSource.
        /// </summary>
        public static RoutedCommand PhysicalOutputSelect = new RoutedCommand("PhysicalOutputSelect", typeof(Eng_Outputs));
        public static RoutedCommand OutputTypeSelect = new RoutedCommand("OutputTypeSelect", typeof(Eng_Outputs));
        public static RoutedCommand SuiteTypeSelect = new RoutedCommand("SuiteTypeSelect", typeof(Eng_Outputs));
        public static RoutedCommand OutputNameEnter = new RoutedCommand("OutputNameEnter", typeof(Eng_Outputs));
        public static RoutedCommand AuxPairSelect = new RoutedCommand("AuxPairSelect", typeof(Eng_Outputs));
        public static RoutedCommand OutputBlankingSelect = new RoutedCommand("OutputBlankingSelect", typeof(Eng_Outputs));
        public static RoutedCommand AllOutputBlankingSelect = new RoutedCommand("AllOutputBlankingSelect", typeof(Eng_Outputs));
        public static RoutedCommand OutputSrcSelect = new RoutedCommand("OutputSrcSelect", typeof(Eng_Outputs));
        public static RoutedCommand ShowAllSelect = new RoutedCommand("ShowAllSelect", typeof(Eng_Outputs));
        #endregion

        #region Member Variables
        /// <summary>
        /// Last vertical scroll offset saved for the physical output list, one field for the normal
        /// output view and one for the modular IO view. SetvOffSet and GetvOffSet choose between
        /// them by ViewModel.IsModularIOChecked, so switching views can restore each view's own
        /// position.
        /// </summary>
        private double lastOutputScrollLocation = 0.0d;
        private double lastModularScrollLocation = 0.0d;

        /// <summary>
        /// Backing field returned by both the PageModel and the ViewModel properties. Nearly every
        /// handler reads selection state from it, such as SelectedPhysicalOutput, MasterAuxBus and
        /// MasterOriginSuite.
        /// </summary>
        private Eng_Outputs_ViewModel _viewModel;

        /// <summary>
        /// Knob whose value the numeric keypad is editing. OnExecuteKnobValueEnter sets it, and
        /// OnKeypadTrim and OnStopUpdateTextInput attach or detach its KnobValueChanged event, so
        /// it must be set before those keypad events fire.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob;
        private SWR_Num_Input keypad;
        private SWR_Keyboard_Input filterkeyboard;
        /// <summary>
        /// Holds the most recent modal confirmation dialog; each prompt method replaces it. The
        /// result is read back from its Tag after ShowDialog returns, and the click handlers write
        /// that Tag.
        /// </summary>
        private Dialog_Box _confirmationDialogBox;
        /// <summary>
        /// Keeps the exact delegate registered through SubscribeToLogicalSources, so the same
        /// instance can later be passed to UnsubscribeFromLogicalSources.
        /// </summary>
        private EventHandler logicallistReadyHandler;

        /// <summary>
        /// Numbering constants that turn a zero-based output number parsed from an output name into
        /// an OutputMapping index. When Frame.Instance.IsSchooner is true, numbers at or above
        /// firstSchoonerModIO drop by SchoonerOffset; for example, a name ending in 70 gives 69,
        /// which becomes 37. When IsSlapshot is true, numbers at or above firstSlapshotHDMI drop by
        /// SlapshotOffset, so a name ending in 501 gives 500, which becomes 16.
        /// </summary>
        int SchoonerOffset = 32;
        int SlapshotOffset = 484;
        int firstSchoonerModIO = 64;
        int firstSlapshotHDMI = 500;
        int firstSalsaModIO = 80;

        /// <summary>
        /// Delegate types for Dispatcher.BeginInvoke. BringPhysicalOutputBtnIntoView and
        /// BringAuxBtnIntoView use BringIntoViewCallBack to re-enter themselves on the UI thread
        /// with the same id.
        /// </summary>
        private delegate void BringIntoViewCallBack(int id);
        private delegate void BringIntoVieweCallBack();

        /// <summary>
        /// Builds the UIUpdateMessage objects that the property-change handlers add to
        /// UIUpdater.Instance.MessageQueue. The view is refreshed from that queue, not inside the
        /// PropertyChanged callback.
        /// </summary>
        private EngOutputsUpdateUIMessageFactory _uiUpdateMessageFactory = new EngOutputsUpdateUIMessageFactory();
        /// <summary>
        /// One on-screen keyboard reused for every output-name edit. ExecuteOutputNameEnter
        /// attaches the Enter and Cancel handlers for each edit, and OutputName_Enter or
        /// Keyboard_Cancel removes them, so handlers do not pile up across edits.
        /// </summary>
        private SWR_Keyboard_Input _keyboard = new SWR_Keyboard_Input();

        #endregion
        
        #region Constructors
        /// <summary>
        /// Builds the page, attaches every data source it listens to and creates the keypad and
        /// filter keyboard. Everything sits in one try block, so an exception at any step is logged
        /// and leaves the remaining steps undone.
        /// </summary>
        public Eng_Outputs()
        {
            try
            {
                // DataContext receives a newly constructed view model, while _viewModel is read
                // from Eng_Outputs_ViewModel.Instance. The rest of this class works only through
                // _viewModel.
                DataContext = new Eng_Outputs_ViewModel();
                _viewModel = Eng_Outputs_ViewModel.Instance;

                // InitializeComponent creates the named XAML elements (Source_List,
                // OutputNumber_Select_Knob, CtrlSrcItemsControl, the suite items controls), so it
                // has to run before any line below that touches them.
                InitializeComponent();
                InitializeInput();

                // Hands the source list control to the view model. CleanUpResources and the filter
                // handlers later reach it through ViewModel.SourceListInstance to change its
                // selection and filter text.
                ViewModel.SourceListInstance = Source_List;

                // Physical-output handlers are attached only here, not in Resubscribe.
                // SubscribeToLogicalAuxBusListProperties and SubscribeToLogicalSrcList also run
                // again from Resubscribe; both remove their earlier registration first, so the
                // repeat calls leave one handler each.
                SubscribeToPhysicalOutputListProperties();
                SubscribeToLogicalAuxBusListProperties();
                Resubscribe();
                SubscribeToLogicalSrcList();

                // The keypad is created once and reused for every knob. Its Enter, Cancel and Trim
                // events select a physical output, and StopUpdateTextInput lets it stop listening
                // to knob movement while it is open.
                keypad = new SWR_Num_Input();
                keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
                // when keypad input changes, update the numeric display
                keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Owning the dialog by the main window keeps it above that window while it is
                // shown modally.
                keypad.Owner = Application.Current.MainWindow;

                filterkeyboard = new SWR_Keyboard_Input();
                filterkeyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(FilterKeyboard_Enter);
                filterkeyboard.Owner = Application.Current.MainWindow;
                // Registers the output-number knob as the page model's first knob control.
                PageModel.KnobControls[0] = OutputNumber_Select_Knob;

                // Re-runs the collection view's filter and sort so the physical list starts out
                // matching the view model's current state, including IsModularIOChecked.
                ViewModel.PhysicalCollectionView.Refresh();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Re-attaches the page's property listeners. A new thread takes lock(this) only to post
        /// one Background-priority Dispatcher action, so the Subscribe calls themselves run later
        /// on the Dispatcher thread, not on the new thread. base.Resubscribe is called right after
        /// the thread starts, without waiting for that action.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                Thread t = new Thread(() =>
                    {
                        try
                        {
                            lock (this)
                            {
                                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                                {
                                    // This set of subscriptions mirrors the detach calls in
                                    // CleanUpResources, followed by ViewModel.Subscribe.
                                    // SubscribeToLogicalAuxBusListProperties and
                                    // SubscribeToLogicalSrcList detach first, so running this
                                    // action more than once does not double those handlers.
                                    SubscribeToSystemModel();
                                    SubscribeToSuiteNameProperties();
                                    SubscribeToAuxVVKsProperties();
                                    SubscribeToLogicalSrcList();
                                    SubscribeToAuxClipStoreChannelProperties();
                                    SubscribeToClipStoreVisibleProperties();
                                    SubscribeToLogicalAuxBusListProperties();
                                    ViewModel.Subscribe();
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
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Detaches what Resubscribe attached, lets the view model release its resources, resets
        /// the state of the config and aux objects, and then calls the base cleanup. All of this is
        /// in one try block, so an exception stops the remaining steps and is only logged.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Passes -1 to the source list's SetSelectedID before any listener is detached.
                ViewModel.SourceListInstance.SetSelectedID(-1);
                UnsubscribeToSystemModel();
                UnSubscribeToSuiteNameProperties();
                UnSubscribeToAuxVVKsProperties();
                UnsubscribeFromLogicalSrcList();
                UnSubscribeToAuxClipStoreChannelProperties();
                UnSubscribeToClipStoreVisibleProperties();
                UnSubscribeToLogicalAuxBusListProperties();

                ViewModel.CleanupResources();

                // The Reset calls run after every detach, so no handler on this page reacts to the
                // reset values.
                ResetSystemConfigState();
                ResetSystemConfigSuite2State();
                ResetSystemConfigSuite3State();
                ResetSystemConfigSuite4State();
                ResetAuxVVKsState();
                ResetSystemConfigState();
                ResetAuxBusClipStoreSelectState();
                ResetAuxBusMappingPerSuiteState();
                
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion

        #region Event Subscription Methods
        /// <summary>
        /// Routes the view model's PropertyChanged to OnViewModelPropertyChanged. It also routes
        /// nine properties of every OutputMapping entry to OnUpdatePhysicalOutput, so a change to
        /// any of them refreshes that output's entry. Each property must be a DeviceProperty;
        /// otherwise the as-cast yields null, the += throws, and the loop ends partway through.
        /// </summary>
        private void SubscribeToPhysicalOutputListProperties()
        {
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                (SystemResources.Frame.OutputMapping[i].Origin as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].OutputName as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].AuxBus as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].OriginSuite as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].Source as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].AuxBusPair as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].IsSideAOfPair as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].OutputBlanking as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].SourceResolution as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
            }
        }

        /// <summary>
        /// Reverse of SubscribeToPhysicalOutputListProperties. Removing with a new delegate
        /// instance works because C# delegate equality compares the target object and the method,
        /// not the delegate instance.
        /// </summary>
        private void UnSubscribeToPhysicalOutputListProperties()
        {
            ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                (SystemResources.Frame.OutputMapping[i].Origin as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].OutputName as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].AuxBus as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].OriginSuite as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].Source as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].AuxBusPair as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].IsSideAOfPair as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].OutputBlanking as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
                (SystemResources.Frame.OutputMapping[i].SourceResolution as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdatePhysicalOutput);
            }
        }

        /// <summary>
        /// Keeps exactly one OnLogicalSourceListReady registration with the logical source list.
        /// Any earlier one is removed first, then a fresh one is added, and the handler is called
        /// once by hand so a list that was already ready still produces an update message.
        /// </summary>
        private void SubscribeToLogicalSrcList()
        {
            if (logicallistReadyHandler != null)
                UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler = OnLogicalSourceListReady;
            SubscribeToLogicalSources(logicallistReadyHandler);

            // force it to refresh the data now because we've just attached and it may have been ready too early
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            // After the source detach, removing OnLogicalSourceListReady from the field leaves it
            // null when it held only that method, so the next SubscribeToLogicalSrcList skips its
            // detach step.
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= OnLogicalSourceListReady;
        }

        /// <summary>
        /// Two sources feed the clip-store visibility update: a change of the system config's
        /// ClipStoreIPAddress and a change of the ClipStore singleton. The ClipStore handler
        /// filters to its NumOfEnabledClipStore property.
        /// </summary>
        private void SubscribeToClipStoreVisibleProperties()
        {
            DeviceProperty clipStoreIpAddressProperty = SystemResources.Frame.SystemConfig.ClipStoreIPAddress as DeviceProperty;
            clipStoreIpAddressProperty.PropertyChanged += OnClipStoreIPAddressChanged;

            ClipStore clipStoreInstance = ClipStore.Instance;
            clipStoreInstance.PropertyChanged += OnNumOfEnabledClipStoreChanged;
        }

        private void UnSubscribeToClipStoreVisibleProperties()
        {
            DeviceProperty clipStoreIpAddressProperty = SystemResources.Frame.SystemConfig.ClipStoreIPAddress as DeviceProperty;
            clipStoreIpAddressProperty.PropertyChanged -= OnClipStoreIPAddressChanged;

            ClipStore clipStoreInstance = ClipStore.Instance;
            clipStoreInstance.PropertyChanged -= OnNumOfEnabledClipStoreChanged;
        }

        /// <summary>
        /// Walks AuxMappingPerSuite, indexed [suite][aux bus], and routes each bus's name, pair
        /// flag and router-control flag to OnUpdateLogicalAuxBus. It detaches everything first,
        /// which makes it safe to call from both the constructor and Resubscribe.
        /// </summary>
        private void SubscribeToLogicalAuxBusListProperties()
        {
            UnSubscribeToLogicalAuxBusListProperties();
            int i, j;
            for (i = 0; i < SystemResources.Frame.AuxMappingPerSuite.Count; i++)
            {
                for (j = 0; j < SystemResources.Frame.AuxMappingPerSuite[i].Length; j++)
                {
                    (SystemResources.Frame.AuxMappingPerSuite[i][j].AuxVVKName as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateLogicalAuxBus);
                    (SystemResources.Frame.AuxMappingPerSuite[i][j].AuxBusIsPair as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateLogicalAuxBus);
                    (SystemResources.Frame.AuxMappingPerSuite[i][j].AuxBusIsRouterCtrl as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateLogicalAuxBus);
                }
            }
        }

        private void UnSubscribeToLogicalAuxBusListProperties()
        {
            int i, j;
            for (i = 0; i < SystemResources.Frame.AuxMappingPerSuite.Count; i++)
            {
                for (j = 0; j < SystemResources.Frame.AuxMappingPerSuite[i].Length; j++)
                {
                    (SystemResources.Frame.AuxMappingPerSuite[i][j].AuxVVKName as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateLogicalAuxBus);
                    (SystemResources.Frame.AuxMappingPerSuite[i][j].AuxBusIsPair as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateLogicalAuxBus);
                    (SystemResources.Frame.AuxMappingPerSuite[i][j].AuxBusIsRouterCtrl as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateLogicalAuxBus);
                }
            }
        }

        /// <summary>
        /// Each aux VVK's AuxOutputType goes to OnUpdateSuite, the same handler as the suite names,
        /// so both kinds of change become a suite update message keyed by the property's DID.
        /// </summary>
        private void SubscribeToAuxVVKsProperties()
        {
            foreach (AuxVVK vvk in SystemResources.Frame.AuxVVKs)
            {
                (vvk.AuxOutputType as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateSuite);
            }
        }

        private void UnSubscribeToAuxVVKsProperties()
        {
            foreach (AuxVVK vvk in SystemResources.Frame.AuxVVKs)
            {
                (vvk.AuxOutputType as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSuite);
            }
        }

        /// <summary>
        /// AuxClipStoreChannel is nested three deep, [suite][aux bus][channel]. Each channel's
        /// AuxClipStoreSelect is routed to OnUpdateAuxClipStoreChannel.
        /// </summary>
        private void SubscribeToAuxClipStoreChannelProperties()
        {
            int i,j,k;
            for(i=0;i<SystemResources.Frame.AuxClipStoreChannel.Count;i++)
            {
                for (j = 0; j < SystemResources.Frame.AuxClipStoreChannel[i].Count; j++)
                {
                    for (k = 0; k < SystemResources.Frame.AuxClipStoreChannel[i][j].Length; k++)
                    {
                        (SystemResources.Frame.AuxClipStoreChannel[i][j][k].AuxClipStoreSelect as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateAuxClipStoreChannel);
                    }
                }
            }

        }

        private void UnSubscribeToAuxClipStoreChannelProperties()
        {
            int i, j, k;
            for (i = 0; i < SystemResources.Frame.AuxClipStoreChannel.Count; i++)
            {
                for (j = 0; j < SystemResources.Frame.AuxClipStoreChannel[i].Count; j++)
                {
                    for (k = 0; k < SystemResources.Frame.AuxClipStoreChannel[i][j].Length; k++)
                    {
                        (SystemResources.Frame.AuxClipStoreChannel[i][j][k].AuxClipStoreSelect as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateAuxClipStoreChannel);
                    }
                }
            }

        }

        /// <summary>
        /// Watches the SuiteName of the four system config objects, one per suite, and routes each
        /// to OnUpdateSuite.
        /// </summary>
        private void SubscribeToSuiteNameProperties()
        {
            (SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateSuite);
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateSuite);
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateSuite);
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnUpdateSuite);

        }

        private void UnSubscribeToSuiteNameProperties()
        {
            (SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSuite);
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSuite);
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSuite);
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSuite);

        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Makes the clicked output group the selected physical output by taking OutputIndex from
        /// its PhysicalOutputModel DataContext. Clicks from any other source, or groups without
        /// that model, are ignored.
        /// </summary>
        private void ExecutePhysicalOutputSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                MMS_Parameter_Group selectedGroup = args.OriginalSource as MMS_Parameter_Group;
                if (selectedGroup != null)
                {
                    PhysicalOutputModel selectedModel = selectedGroup.DataContext as PhysicalOutputModel;
                    if (selectedModel != null)
                    {
                        ViewModel.SelectedPhysicalOutput = selectedModel.OutputIndex;
                    }
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Changes the origin of the selected output to the type in the command parameter. Pairs
        /// are handled specially: leaving eAuxOriginPiggyBack also moves the partner output, and
        /// choosing eAuxOrigin on a bus that is paired in the output's suite turns both outputs
        /// into eAuxOriginPiggyBack. The partner index comes from the trailing number of the output
        /// name, adjusted by frame type, then stepped one up for even numbers and one down for odd
        /// ones.
        /// </summary>
        private void ExecuteOutputTypeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Convert.ToInt16 throws on a non-numeric parameter or one outside the short
                // range. The catch below logs it, and no property is changed.
                int selectedType = Convert.ToInt16(args.Parameter);
                int originalType = Convert.ToInt16(ViewModel.SelectedOutputType);
                int offset = 0;
                switch (selectedType)
                {
                    // eFixOrigin: if the output was eAuxOriginPiggyBack, its partner is also set
                    // to fixed with IsSideA true so the pair is released on both sides. Example: a
                    // name ending in 5 gives 4, which is even, so index 5 is the partner; on an
                    // IsSchooner frame a name ending in 70 gives 69, then 37, which is odd, so
                    // index 36 is the partner.
                    case (int)(eOutputOrigin.eFixOrigin):
                        if (originalType == (int)(eOutputOrigin.eAuxOriginPiggyBack))
                        {
                            // The name must end in a space-separated number. Otherwise the
                            // conversion throws, and the catch abandons the change before anything
                            // is written.
                            string[] selectedOutputName = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Name.Split(new char[] { ' ' });
                            int selectedOutputNum = Convert.ToInt16(selectedOutputName[selectedOutputName.Length - 1]) - 1;

                            if (Frame.Instance.IsSchooner)
                            {
                                if (selectedOutputNum >= firstSchoonerModIO)
                                    selectedOutputNum -= SchoonerOffset;
                            }
                            else if (Frame.Instance.IsSlapshot)
                            {
                                if (selectedOutputNum >= firstSlapshotHDMI)
                                    selectedOutputNum -= SlapshotOffset;
                            }

                            // Even zero-based numbers pair with the next index and odd ones with
                            // the previous, so 0 pairs with 1, 2 with 3, and so on.
                            if (selectedOutputNum % 2 == 0)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = -1;
                            }
                            SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = selectedType;
                            SystemResources.Frame.OutputMapping[selectedOutputNum + offset].IsSideA.Property = true;
                        }
                        // The selected output itself is addressed by
                        // ViewModel.SelectedPhysicalOutput, not by the number parsed from its
                        // name.
                        SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = selectedType;
                        SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].IsSideA.Property = true;
                        break;
                    // eAuxOrigin only acts when the output is neither eAuxOrigin nor
                    // eAuxOriginPiggyBack yet, so re-selecting aux on an aux output changes
                    // nothing. The output keeps whatever AuxBus and OriginSuite values it already
                    // holds.
                    case (int)(eOutputOrigin.eAuxOrigin):
                        if (originalType != selectedType && originalType != (int)(eOutputOrigin.eAuxOriginPiggyBack))
                        {
                            int selectedAuxBus = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property);
                            short selectedAuxOriginSuiteID = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property);
                            // The pair flag is read with the output's stored suite, before the
                            // Dedicated override below can change selectedAuxOriginSuiteID.
                            bool isPair = Convert.ToBoolean(SystemResources.Frame.AuxMappingPerSuite[selectedAuxOriginSuiteID][selectedAuxBus].AuxBusIsPair.Property);
                            // Enum.Parse takes the property's string form, so the stored value
                            // must be an eAuxOutputType name or number; anything else throws and
                            // is logged.
                            eAuxOutputType auxOutputType = (eAuxOutputType)Enum.Parse(typeof(eAuxOutputType), SystemResources.Frame.AuxVVKs[selectedAuxBus].AuxOutputType.Property.ToString());

                            // A bus whose VVK is Dedicated always lands in SUITE_A, whatever suite
                            // the output held.
                            if(auxOutputType == eAuxOutputType.Dedicated)
                            {
                                selectedAuxOriginSuiteID = Convert.ToInt16(SuiteIDType.SUITE_A);
                            }

                            if (isPair)
                            {
                                string[] selectedOutputName = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Name.ToString().Split(new char[] { ' ' });
                                int selectedOutputNum = Convert.ToInt16(selectedOutputName[selectedOutputName.Length - 1]) - 1;
                                if (Frame.Instance.IsSchooner)
                                {
                                    if (selectedOutputNum >= firstSchoonerModIO)
                                        selectedOutputNum -= SchoonerOffset;
                                }
                                else if (Frame.Instance.IsSlapshot)
                                {
                                    if (selectedOutputNum >= firstSlapshotHDMI)
                                        selectedOutputNum -= SlapshotOffset;
                                }
                                // Switching selectedType here means the selected output, written
                                // after this block, also becomes eAuxOriginPiggyBack along with
                                // its partner.
                                selectedType = (int)eOutputOrigin.eAuxOriginPiggyBack;
                                if (selectedOutputNum % 2 == 0)
                                {
                                    offset = 1;
                                }
                                else
                                {
                                    offset = -1;
                                }
                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = selectedType;
                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].OriginSuite.Property = selectedAuxOriginSuiteID;
                            }
                            SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = selectedType;
                            SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = selectedAuxOriginSuiteID;
                        }
                        break;
                    // ePvwOrigin: as with eFixOrigin, leaving eAuxOriginPiggyBack moves the
                    // partner too, but only Origin is written; IsSideA is left as it is on both
                    // outputs.
                    case (int)(eOutputOrigin.ePvwOrigin):
                        if (originalType == (int)(eOutputOrigin.eAuxOriginPiggyBack))
                        {
                            string[] selectedOutputName = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Name.ToString().Split(new char[] { ' ' });
                            int selectedOutputNum = Convert.ToInt16(selectedOutputName[selectedOutputName.Length - 1]) - 1;
                            if (Frame.Instance.IsSchooner)
                            {
                                if (selectedOutputNum >= firstSchoonerModIO)
                                    selectedOutputNum -= SchoonerOffset;
                            }
                            else if (Frame.Instance.IsSlapshot)
                            {
                                if (selectedOutputNum >= firstSlapshotHDMI)
                                    selectedOutputNum -= SlapshotOffset;
                            }

                            if (selectedOutputNum % 2 == 0)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = -1;
                            }
                            SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = selectedType;
                        }
                        SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = selectedType;
                        break;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Moves the selected output to the suite in the command parameter and does nothing if the
        /// suite is unchanged. Fixed and ePvwOrigin outputs only store the new suite. For aux
        /// outputs, the same bus number's pair flag in the new suite decides whether the output
        /// must join or leave a pair. In that case the user confirms first, and both outputs of the
        /// pair are rewritten together.
        /// </summary>
        private void ExecuteSuiteTypeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // suite changed
            try
            {
                short newSuiteId = Convert.ToInt16(args.Parameter);
                short originalID = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property);

                if (newSuiteId != originalID)
                {
                    // The partner index is worked out up front from the output name, with the same
                    // frame-type adjustment and even/odd step used elsewhere, even though only the
                    // aux branches use it.
                    eOutputOrigin selectedOutputOrigin = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property.ToString());
                    string[] selectedOutputName = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Name.ToString().Split(new char[] { ' ' });
                    int selectedOutputNum = Convert.ToInt16(selectedOutputName[selectedOutputName.Length - 1]) - 1;
                    if (Frame.Instance.IsSchooner)
                    {
                        if (selectedOutputNum >= firstSchoonerModIO)
                            selectedOutputNum -= SchoonerOffset;
                    }
                    else if (Frame.Instance.IsSlapshot)
                    {
                        if (selectedOutputNum >= firstSlapshotHDMI)
                            selectedOutputNum -= SlapshotOffset;
                    }

                    int offset = 0;
                    if (selectedOutputNum % 2 == 0)
                    {
                        offset = 1;
                    }
                    else
                    {
                        offset = -1;
                    }
                    bool cancel;
                    int selectedAuxBus, newOrigin;
                    bool isPair;
                    switch (selectedOutputOrigin)
                    {
                        case eOutputOrigin.eFixOrigin:
                        case eOutputOrigin.ePvwOrigin:
                            SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = newSuiteId;
                            break;
                        // eAuxOrigin moving into a suite where its bus is paired: after
                        // confirmation both the output and its partner get the new suite, origin
                        // eAuxOriginPiggyBack, and the same AuxBus and AuxBusPair. If the user
                        // cancels, the method returns before any property is written.
                        case eOutputOrigin.eAuxOrigin:
                            selectedAuxBus = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property);
                            isPair = Convert.ToBoolean(SystemResources.Frame.AuxMappingPerSuite[newSuiteId][selectedAuxBus].AuxBusIsPair.Property);
                            if (isPair)
                            {
                                //check and display message if current aux pair is part of suite, which also confi as aux pair
                                newOrigin = Convert.ToInt16(eOutputOrigin.eAuxOriginPiggyBack);
                                // The dialog takes 1-based numbers, hence the +1 on both.
                                // CheckAndDiplayMsgForSuiteChanged adds the frame offset back so
                                // the numbers shown match the output names.
                                CheckAndDiplayMsgForSuiteChanged((selectedOutputNum + 1), (selectedOutputNum + offset + 1), out cancel);
                               if (cancel)
                                    return;

                                //set ancillary data
                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].OriginSuite.Property = newSuiteId;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = newSuiteId;

                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = newOrigin;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = newOrigin;

                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBus.Property = selectedAuxBus;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property = selectedAuxBus;

                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBusPair.Property = selectedAuxBus;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBusPair.Property = selectedAuxBus;
                            }
                            else
                            {
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = newSuiteId;
                            }
                            break;
                        // eAuxOriginPiggyBack moving into a suite where its bus is not paired:
                        // after confirmation both outputs revert to eAuxOrigin, keeping the bus in
                        // AuxBus and AuxBusPair. If the bus is still paired there, both outputs
                        // simply take the new suite without a prompt.
                        case eOutputOrigin.eAuxOriginPiggyBack:
                            selectedAuxBus = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property);
                            isPair = Convert.ToBoolean(SystemResources.Frame.AuxMappingPerSuite[newSuiteId][selectedAuxBus].AuxBusIsPair.Property);
                            if (!isPair)
                            {
                                //check and display message if current aux pair is part of suite, which also confi as aux pair
                                newOrigin = Convert.ToInt16(eOutputOrigin.eAuxOrigin);
                                CheckAndDiplayMsgForSuiteChanged((selectedOutputNum + 1), (selectedOutputNum + offset + 1), out cancel);
                                if (cancel)
                                    return;

                                //set ancillary data
                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].OriginSuite.Property = newSuiteId;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = newSuiteId;

                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = newOrigin;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = newOrigin;

                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBus.Property = selectedAuxBus;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property = selectedAuxBus;

                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBusPair.Property = selectedAuxBus;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBusPair.Property = selectedAuxBus;
                            }
                            else
                            {
                                SystemResources.Frame.OutputMapping[selectedOutputNum + offset].OriginSuite.Property = newSuiteId;
                                SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = newSuiteId;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles whether the master aux bus is paired within the master origin suite. This runs
        /// only when the selected output has an aux origin. Every output routed to that bus number
        /// is listed in a confirmation dialog; on OK the pair flag is flipped, and the listed
        /// outputs in the same suite, together with their partners, are moved to the matching
        /// origin.
        /// </summary>
        private void ExecuteAuxPairSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // pair or unpair changed
            try
            {
                eOutputOrigin selectedOutputOrigin = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property.ToString());
                if (selectedOutputOrigin == eOutputOrigin.eAuxOrigin || selectedOutputOrigin == eOutputOrigin.eAuxOriginPiggyBack)
                {
                    // The bus and suite come from the view model's master values, not from the
                    // selected output's own properties.
                    int selectedAuxBus = ViewModel.MasterAuxBus;
                    int selectedAuxOriginSuiteID = ViewModel.MasterOriginSuite;

                    bool isPair = Convert.ToBoolean(SystemResources.Frame.AuxMappingPerSuite[selectedAuxOriginSuiteID][selectedAuxBus].AuxBusIsPair.Property);
                    bool newPair = !isPair;

                    //cancel current OutputOri in other affected outputs, PIGGY back or AUX, check and display msg
                    List<int> affectedOutList = GetAffectedOutForAuxPairChanged(selectedAuxBus);
                    bool cancel;
                    // cancel is true only when DialogBoxClicked recorded a Cancel click. If
                    // showing the dialog throws, cancel is false and the pairing change goes
                    // ahead.
                    DiplayMsgForAuxPairChanged(affectedOutList, out cancel);
                    if (!cancel)
                    {
                        //set new pair state
                        SystemResources.Frame.AuxMappingPerSuite[selectedAuxOriginSuiteID][selectedAuxBus].AuxBusIsPair.Property = newPair;

                        eOutputOrigin newOrigin;
                        // under the same aux origin suite
                        if (selectedOutputOrigin == eOutputOrigin.eAuxOriginPiggyBack)
                        {
                            //Set all affected outputs in the same AUX origin suite to AUXOrigin
                            newOrigin = eOutputOrigin.eAuxOrigin;
                            foreach (int outputNum in affectedOutList)
                            {
                                // Back from a 1-based number to an index. Example on an IsSchooner
                                // frame: number 66 becomes 65, which is at or above
                                // firstSchoonerModIO, so it becomes 33; 33 is odd, so its partner
                                // is 32.
                                int outputIndex = outputNum - 1;
                                if (Frame.Instance.IsSchooner)
                                {
                                    if (outputIndex >= firstSchoonerModIO)
                                        outputIndex -= SchoonerOffset;
                                }
                                else if (Frame.Instance.IsSlapshot)
                                {
                                    if (outputIndex >= firstSlapshotHDMI)
                                        outputIndex -= SlapshotOffset;
                                }

                                int offset = 0;
                                if (outputIndex % 2 == 0)
                                {
                                    offset = 1;
                                }
                                else
                                {
                                    offset = -1;
                                }
                                // Only outputs whose OriginSuite matches the master suite are
                                // rewritten. Outputs on the same bus number in other suites appear
                                // in the dialog but keep their settings.
                                if (Convert.ToInt16(SystemResources.Frame.OutputMapping[outputIndex].OriginSuite.Property) == selectedAuxOriginSuiteID)
                                {
                                    SystemResources.Frame.OutputMapping[outputIndex].Origin.Property = Convert.ToInt16(newOrigin);
                                    SystemResources.Frame.OutputMapping[outputIndex + offset].Origin.Property = Convert.ToInt16(newOrigin);
                                }
                            }
                        }
                        else
                        {
                            // set to aux piggyback
                            newOrigin = eOutputOrigin.eAuxOriginPiggyBack;
                            foreach (int outputNum in affectedOutList)
                            {
                                int outputIndex = outputNum - 1;
                                if (Frame.Instance.IsSchooner)
                                {
                                    if (outputIndex >= firstSchoonerModIO)
                                        outputIndex -= SchoonerOffset;
                                }
                                else if (Frame.Instance.IsSlapshot)
                                {
                                    if (outputIndex >= firstSlapshotHDMI)
                                        outputIndex -= SlapshotOffset;
                                }
                                int offset = 0;
                                if (outputIndex % 2 == 0)
                                {
                                    offset = 1;
                                }
                                else
                                {
                                    offset = -1;
                                }
                                if (Convert.ToInt16(SystemResources.Frame.OutputMapping[outputIndex].OriginSuite.Property) == selectedAuxOriginSuiteID)
                                {
                                    SystemResources.Frame.OutputMapping[outputIndex].Origin.Property = Convert.ToInt16(newOrigin);
                                    SystemResources.Frame.OutputMapping[outputIndex + offset].Origin.Property = Convert.ToInt16(newOrigin);
                                    //update aux pair and aux pair index
                                    SystemResources.Frame.OutputMapping[outputIndex].OriginSuite.Property = Convert.ToInt16(selectedAuxOriginSuiteID);
                                    SystemResources.Frame.OutputMapping[outputIndex + offset].OriginSuite.Property = Convert.ToInt16(selectedAuxOriginSuiteID);
                                    SystemResources.Frame.OutputMapping[outputIndex].AuxBus.Property = Convert.ToInt16(selectedAuxBus);
                                    SystemResources.Frame.OutputMapping[outputIndex + offset].AuxBus.Property = Convert.ToInt16(selectedAuxBus);
                                    SystemResources.Frame.OutputMapping[outputIndex].AuxBusPair.Property = Convert.ToInt16(selectedAuxBus);
                                    SystemResources.Frame.OutputMapping[outputIndex + offset].AuxBusPair.Property = Convert.ToInt16(selectedAuxBus);
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets blanking on the selected output from the parameter: eFalse writes false and eTrue
        /// writes true. Nothing is written when the choice equals the view model's current value or
        /// is any other number.
        /// </summary>
        private void ExecuteOutputBlankingSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int selectedType = Convert.ToInt16(args.Parameter);
                int originalType = Convert.ToInt16(ViewModel.SelectedOutputBlankingType);

                switch (selectedType)
                {
                    case (int)(E_OutputBlanking.eFalse):
                        if (originalType != selectedType)
                            SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OutputBlanking.Property = false;
                        break;
                    case (int)(E_OutputBlanking.eTrue):
                        if (originalType != selectedType)
                            SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OutputBlanking.Property = true;
                        break;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Applies a blanking choice to all outputs of one kind through a global CPL event, sent
        /// only after the user says yes. The kind comes from the selected output type: eFixOrigin
        /// sends the fixed-output events, eAuxOrigin and eAuxOriginPiggyBack send the aux-output
        /// events, and ePvwOrigin sends nothing.
        /// </summary>
        private void ExecuteAllOutputBlankingSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int selectedType = Convert.ToInt16(args.Parameter);
                if (ViewModel.SelectedOutputType == eOutputOrigin.eFixOrigin)
                {
                    switch (selectedType)
                    {
                        case (int)(E_OutputBlanking.eFalse):
                            if (PromptUserToUpdateAllOutputBlanking(Properties.Resources.ALL_FIX_OUTPUT_PASS_ANC_DATA_PROMPT))
                                CPLProvider.Instance.Command.SetEvent(E_EID.eAll_Output_Pass_Ancillary_Data, E_DID.eGlobal, 0, 0);
                            break;
                        case (int)(E_OutputBlanking.eTrue):
                            if (PromptUserToUpdateAllOutputBlanking(Properties.Resources.ALL_FIX_OUTPUT_REG_BLANKING_PROMPT))
                                CPLProvider.Instance.Command.SetEvent(E_EID.eAll_Output_Regen_Blanking, E_DID.eGlobal, 0, 0);
                            break;
                    }
                }
                else if (ViewModel.SelectedOutputType == eOutputOrigin.eAuxOrigin || ViewModel.SelectedOutputType == eOutputOrigin.eAuxOriginPiggyBack)
                {
                    switch (selectedType)
                    {
                        case (int)(E_OutputBlanking.eFalse):
                            if (PromptUserToUpdateAllOutputBlanking(Properties.Resources.ALL_AUX_OUTPUT_PASS_ANC_DATA_PROMPT))
                                CPLProvider.Instance.Command.SetEvent(E_EID.eAll_Aux_Output_Pass_Ancillary_Data, E_DID.eGlobal, 0, 0);
                            break;
                        case (int)(E_OutputBlanking.eTrue):
                            if (PromptUserToUpdateAllOutputBlanking(Properties.Resources.ALL_AUX_OUTPUT_REG_BLANKING_PROMPT))
                                CPLProvider.Instance.Command.SetEvent(E_EID.eAll_Aux_Output_Regen_Blanking, E_DID.eGlobal, 0, 0);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Shows a modal Yes/No dialog and returns false only when ErrorMessage_Dialog stored
        /// DialogResult.No in its Tag; any other stored result counts as yes.
        /// </summary>
        private bool PromptUserToUpdateAllOutputBlanking(string message)
        {
            _confirmationDialogBox = new Dialog_Box(Properties.Resources.CONFIRMATION_PROMPT_TITLE, message, MessageBoxButton.YesNo);
            _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.ShowDialog();

            if ((System.Windows.Forms.DialogResult)_confirmationDialogBox.Tag == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Stores the clicked result in the dialog's Tag for PromptUserToUpdateAllOutputBlanking to
        /// read after ShowDialog returns. It detaches itself first, so a later click is not handled
        /// twice. Only OK, Yes and No close the dialog.
        /// </summary>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                _confirmationDialogBox.DialogBoxClicked -= ErrorMessage_Dialog;
                _confirmationDialogBox.Tag = e.Result;

                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    _confirmationDialogBox.Close();
                }
                else if (e.Result == System.Windows.Forms.DialogResult.Yes)
                {
                    _confirmationDialogBox.Close();
                }
                else if (e.Result == System.Windows.Forms.DialogResult.No)
                {
                    _confirmationDialogBox.Close();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Opens the name keyboard for the selected output, pre-filled with the clicked group's
        /// title and limited to 12 characters. The OutputMapping object is stored in the keyboard's
        /// Tag, so OutputName_Enter writes to the output chosen when editing began even if the
        /// selection changes meanwhile.
        /// </summary>
        private void ExecuteOutputNameEnter(object sender, ExecutedRoutedEventArgs args)
        {
            // Change output name
            try
            {
                MMS_Parameter_Group selectedGroup = args.OriginalSource as MMS_Parameter_Group;

                _keyboard.Tag = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput];
                _keyboard.Input = selectedGroup.Title;
                _keyboard.InputLimit = 12;
                _keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/OutName").InnerText + " "
                    + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Limitto12Char").InnerText;

                // Both handlers are attached per edit and removed again by OutputName_Enter or
                // Keyboard_Cancel. Because the keyboard object is shared, leaving them attached
                // would run them once more for each earlier edit.
                _keyboard.Enter += OutputName_Enter;
                _keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                _keyboard.Owner = Application.Current.MainWindow;
                _keyboard.ShowDialog();

            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Stores a chosen source ID on the selected output, but only when its origin is
        /// eFixOrigin; outputs with any other origin ignore the selection.
        /// </summary>
        private void OnSourceIDSelect(int selectedID)
        {
            try
            {
                if (SystemResources.Frame.OutputMapping != null && SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property != null)
                {
                    eOutputOrigin selectedOutputOrigin = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property.ToString());
                    if (selectedOutputOrigin == eOutputOrigin.eFixOrigin)
                    {
                        SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Source.Property = selectedID;
                    }
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Handles a click on an aux bus button while the selected output has an aux origin; other
        /// origins fall through with no change. It finds the new bus from the button's
        /// LogicalAuxBusModel and does nothing when that bus is already the output's bus. Otherwise
        /// it rewrites the output, and its partner when either the old or the new bus is paired, so
        /// a pair is never left half on one bus.
        /// </summary>
        private void ExecuteOutputSrcSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                eOutputOrigin selectedOutputOrigin = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property.ToString());
                MMS_Toggle_Button button = args.OriginalSource as MMS_Toggle_Button;
                switch (selectedOutputOrigin)
                {
                    case eOutputOrigin.eAuxOrigin:
                    case eOutputOrigin.eAuxOriginPiggyBack:
                        LogicalAuxBusModel selectedLogicalAuxBus = button.Tag as LogicalAuxBusModel;
                        AuxBusMappingPerSuite selectedAuxBus = SystemResources.Frame.AuxMappingPerSuite[selectedLogicalAuxBus.SuiteID][selectedLogicalAuxBus.AuxID];
                        string[] selectedSrcName = selectedAuxBus.Name.ToString().Split(new char[] { ' ' });
                        // The bus index is the trailing number of the bus name minus one, so a bus
                        // name ending in 3 gives index 2. It is compared with the output's stored
                        // AuxBus.
                        int selectedAuxBusIndex = Convert.ToInt16(selectedSrcName[selectedSrcName.Length - 1]) - 1;
                        int currAuxBus = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property);
                        if (selectedAuxBusIndex != currAuxBus)
                        {
                            short currOutputSuiteID = Convert.ToInt16(SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property);
                            // The old bus's pair flag is read in the output's own suite, while the
                            // new bus's flag comes from the clicked bus entry in its own suite.
                            bool isCurrBusPair = Convert.ToBoolean(SystemResources.Frame.AuxMappingPerSuite[currOutputSuiteID][currAuxBus].AuxBusIsPair.Property);
                            bool isNewBusPair = Convert.ToBoolean(selectedAuxBus.AuxBusIsPair.Property);
                            int newOrigin = 0;
                            if (isNewBusPair)
                                newOrigin = Convert.ToInt16(eOutputOrigin.eAuxOriginPiggyBack);
                            else
                                newOrigin = Convert.ToInt16(eOutputOrigin.eAuxOrigin);
                            // The output is currently paired, so its partner always moves with it
                            // to the new bus, whatever the new bus's pair flag is.
                            if (isCurrBusPair)
                            {
                                string[] selectedOutputName = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Name.ToString().Split(new char[] { ' ' });
                                int selectedOutputNum = Convert.ToInt16(selectedOutputName[selectedOutputName.Length - 1]) - 1;
                                if (Frame.Instance.IsSchooner)
                                {
                                    if (selectedOutputNum >= firstSchoonerModIO)
                                        selectedOutputNum -= SchoonerOffset;
                                }
                                else if (Frame.Instance.IsSlapshot)
                                {
                                    if (selectedOutputNum >= firstSlapshotHDMI)
                                        selectedOutputNum -= SlapshotOffset;
                                }

                                int offset = 0;
                                if (selectedOutputNum % 2 == 0)
                                {
                                    offset = 1;
                                }
                                else
                                {
                                    offset = -1;
                                }

                                //current and its paired output need the same SRC and ANC 
                                //new selectd SRC is PAIR, Set all affected outputs as Origin AUXPiggyBack, set both current and its paired output as below. 
                                if (isNewBusPair)
                                {
                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = newOrigin;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = newOrigin;

                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBus.Property = selectedAuxBusIndex;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property = selectedAuxBusIndex;

                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBusPair.Property = selectedAuxBusIndex;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBusPair.Property = selectedAuxBusIndex;
                                }
                                else
                                {
                                    //new selectd SRC is Not PAIR, Set current and its paired output as below.
                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = newOrigin;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = newOrigin;

                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBus.Property = selectedAuxBusIndex;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property = selectedAuxBusIndex;
                                }
                                //Aux Dedicate Out.
                                eAuxOutputType auxOutputType = (eAuxOutputType)Enum.Parse(typeof(eAuxOutputType), SystemResources.Frame.AuxVVKs[selectedAuxBusIndex].AuxOutputType.Property.ToString());
                                if (auxOutputType == eAuxOutputType.Dedicated)
                                {
                                    short selectedSuiteId = Convert.ToInt16(SuiteIDType.SUITE_A);
                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].OriginSuite.Property = selectedSuiteId;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = selectedSuiteId;
                                }
                            }
                            else
                            {
                                //current output is not in a pair
                                if (isNewBusPair)
                                {
                                    string[] selectedOutputName = SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Name.ToString().Split(new char[] { ' ' });
                                    int selectedOutputNum = Convert.ToInt16(selectedOutputName[selectedOutputName.Length - 1]) - 1;
                                    if (Frame.Instance.IsSchooner)
                                    {
                                        if (selectedOutputNum >= firstSchoonerModIO)
                                            selectedOutputNum -= SchoonerOffset;
                                    }
                                    else if (Frame.Instance.IsSlapshot)
                                    {
                                        if (selectedOutputNum >= firstSlapshotHDMI)
                                            selectedOutputNum -= SlapshotOffset;
                                    }

                                    int offset = 0;
                                    if (selectedOutputNum % 2 == 0)
                                    {
                                        offset = 1;
                                    }
                                    else
                                    {
                                        offset = -1;
                                    }
                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].Origin.Property = newOrigin;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = newOrigin;

                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBus.Property = selectedAuxBusIndex;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property = selectedAuxBusIndex;

                                    SystemResources.Frame.OutputMapping[selectedOutputNum + offset].AuxBusPair.Property = selectedAuxBusIndex;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBusPair.Property = selectedAuxBusIndex;

                                    //Aux Dedicate Out.
                                    eAuxOutputType auxOutputType = (eAuxOutputType)Enum.Parse(typeof(eAuxOutputType), SystemResources.Frame.AuxVVKs[selectedAuxBusIndex].AuxOutputType.Property.ToString());
                                    if (auxOutputType == eAuxOutputType.Dedicated)
                                    {
                                        short selectedSuiteId = Convert.ToInt16(SuiteIDType.SUITE_A);
                                        SystemResources.Frame.OutputMapping[selectedOutputNum + offset].OriginSuite.Property = selectedSuiteId;
                                        SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = selectedSuiteId;
                                    }
                                }
                                else
                                {
                                    // Neither bus is paired, so only the selected output changes;
                                    // its partner is not touched.
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].Origin.Property = newOrigin;
                                    SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].AuxBus.Property = selectedAuxBusIndex;

                                    //Aux Dedicate Out.
                                    eAuxOutputType auxOutputType = (eAuxOutputType)Enum.Parse(typeof(eAuxOutputType), SystemResources.Frame.AuxVVKs[selectedAuxBusIndex].AuxOutputType.Property.ToString());
                                    if (auxOutputType == eAuxOutputType.Dedicated)
                                    {
                                        short selectedSuiteId = Convert.ToInt16(SuiteIDType.SUITE_A);
                                        SystemResources.Frame.OutputMapping[ViewModel.SelectedPhysicalOutput].OriginSuite.Property = selectedSuiteId;
                                    }

                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// When the show-all box is unchecked, the filter model shows "None" and the source list's
        /// filter is cleared to an empty string. Checking the box does nothing here.
        /// </summary>
        private void ExecuteShowAllSelect(object sender, ExecutedRoutedEventArgs e)
        {
            MMS_Check_Box source = e.OriginalSource as MMS_Check_Box;

            if (source.IsChecked == false)
            {
                ViewModel.LogSrcFilterModel.FilterText = "None";
                ViewModel.SourceListInstance.SetFilterText(string.Empty);
            }
        }

        /// <summary>
        /// Shared click handler for the OK/Cancel prompts. It stores true in the dialog's Tag only
        /// for Cancel and false for any other result, then detaches and closes. The prompt methods
        /// read that Tag as their cancel flag.
        /// </summary>
        protected void DialogBoxClicked(object sender, DialogBoxEventArgs e)
        {
            try
            {
                Dialog_Box dialog = (Dialog_Box)sender;

                if (e.Result == System.Windows.Forms.DialogResult.Cancel)
                    dialog.Tag = true; //cancel  equal true
                else
                    dialog.Tag = false;

                dialog.DialogBoxClicked -= DialogBoxClicked;
                dialog.Close();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
                
        #region Keyboard event
        /// <summary>
        /// input the output name by virtual keyboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        private void OutputName_Enter(object sender, object value)
        {
            // Hides the keyboard and detaches both handlers before applying the value; the catch
            // repeats this so a failed write still leaves the keyboard closed and clean. Outputs
            // with eFixOrigin or ePvwOrigin store the text as their own OutputName. Aux outputs
            // store it as AuxVVKName of the bus at the output's OriginSuite and AuxBus.
            try
            {
                _keyboard.Visibility = Visibility.Collapsed;
                _keyboard.Enter -= OutputName_Enter;
                _keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                OutputMapping outputModel = (OutputMapping)_keyboard.Tag;
                switch ((eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), outputModel.Origin.Property.ToString()))
                {
                    case eOutputOrigin.eFixOrigin:
                    case eOutputOrigin.ePvwOrigin:
                        outputModel.OutputName.Property = value;
                        break;
                    case eOutputOrigin.eAuxOrigin:
                    case eOutputOrigin.eAuxOriginPiggyBack:
                        int auxBus = Convert.ToInt16(outputModel.AuxBus.Property);
                        int auxOriginSuiteID = Convert.ToInt16(outputModel.OriginSuite.Property);
                        SystemResources.Frame.AuxMappingPerSuite[auxOriginSuiteID][auxBus].AuxVVKName.Property = value;
                        break;
                }
            }
            catch (Exception e)
            {
                _keyboard.Visibility = Visibility.Collapsed;
                _keyboard.Enter -= OutputName_Enter;
                _keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Cancel only hides the keyboard and detaches the handlers; the output's name stays
        /// unchanged.
        /// </summary>
        private void Keyboard_Cancel(object sender)
        {
            try
            {
                _keyboard.Enter -= OutputName_Enter;
                _keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                _keyboard.Visibility = Visibility.Collapsed;
            }
            catch (Exception e)
            {
                _keyboard.Visibility = Visibility.Collapsed;
                _keyboard.Enter -= OutputName_Enter;
                _keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion

        /// <summary>
        /// Called when the logical source list becomes ready, and once by hand from
        /// SubscribeToLogicalSrcList. It queues a fixed-output source update, except in the
        /// designer, where the system model is not used.
        /// </summary>
        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            try
            {
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    //the OriginDID of 12 represents fix sources(fix output origin) and show the actual sources in panel displayer
                    int OriginDID = 12;
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateFixedOutputSourceMessage(this, OriginDID);

                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Switches the physical list to the modular IO view. It then refreshes the collection view
        /// so its filter sees the new flag, scrolls to the selected output, and asks the view model
        /// to establish the resolution again.
        /// </summary>
        private void OnModuleIOChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.IsModularIOChecked = true;
                
                ViewModel.PhysicalCollectionView.Refresh();
                BringPhysicalOutputBtnIntoView(ViewModel.SelectedPhysicalOutput);

                ViewModel.EstablishResolution();

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Switches back to the normal output view with the same refresh, scroll and resolution
        /// steps as OnModuleIOChecked.
        /// </summary>
        private void OnOutputChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.IsModularIOChecked = false;

                ViewModel.PhysicalCollectionView.Refresh();
                BringPhysicalOutputBtnIntoView(ViewModel.SelectedPhysicalOutput);

                ViewModel.EstablishResolution();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The button's Tag is a clip-store channel index. That channel's select value flips
        /// between 0 and 1; values other than 0 or 1 are left as they are. Every other channel from
        /// 0 to 3 is then cleared, so at most one of them stays selected. The clearing loop reads
        /// four channels, so a bus with fewer channels throws and the remaining clears are skipped.
        /// </summary>
        private void OnClipStoreSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button button = sender as MMS_Toggle_Button;
                int select = Convert.ToInt32(button.Tag);
                int selectedAuxBus = ViewModel.MasterAuxBus;
                int selectedAuxOriginSuiteID = ViewModel.MasterOriginSuite;
                DeviceProperty auxClipStore = SystemResources.Frame.AuxClipStoreChannel[selectedAuxOriginSuiteID][selectedAuxBus][select].AuxClipStoreSelect as DeviceProperty;
                if (auxClipStore != null)
                {
                    ushort value = Convert.ToUInt16(auxClipStore.Property);
                    if (value == 0)
                    {
                        auxClipStore.Property = 1;
                    }
                    else if(value == 1)
                    {
                        auxClipStore.Property =0;
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    if (select != i)
                    {
                        SystemResources.Frame.AuxClipStoreChannel[selectedAuxOriginSuiteID][selectedAuxBus][i].AuxClipStoreSelect.Property = 0;
                    }
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Flips the router-control flag of the master aux bus in the master origin suite.
        /// </summary>
        private void OnRouterControlSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                int selectedAuxBus = ViewModel.MasterAuxBus;
                int selectedAuxOriginSuiteID = ViewModel.MasterOriginSuite;
                bool routerCtrl = Convert.ToBoolean(SystemResources.Frame.AuxMappingPerSuite[selectedAuxOriginSuiteID][selectedAuxBus].AuxBusIsRouterCtrl.Property);
                SystemResources.Frame.AuxMappingPerSuite[selectedAuxOriginSuiteID][selectedAuxBus].AuxBusIsRouterCtrl.Property = !routerCtrl;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shared handler for the nine OutputMapping properties. The view model maps the property's
        /// DID to a physical output index, and an update message for that output is queued; nothing
        /// is queued in the designer or when the sender is not a DeviceProperty.
        /// </summary>
        private void OnUpdatePhysicalOutput(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty prop = sender as DeviceProperty;
                    if (prop != null)
                    {
                        int physicalIndex = ViewModel.ConvertPhysicalOutputDIDToIndex(prop.DID);
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdatePhysicalOutputMessage(this, physicalIndex);

                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reacts to the view model's own changes. A new SelectedPhysicalOutput refreshes the list
        /// and scrolls it to that output. A new SelectedAuxBus scrolls the aux list through
        /// UpdateAuxBtnToView, which is called without a Dispatcher check, so that change has to be
        /// raised on the UI thread.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedPhysicalOutput"))
            {
                ViewModel.PhysicalCollectionView.Refresh();
                BringPhysicalOutputBtnIntoView(ViewModel.SelectedPhysicalOutput);
            }
            else if (e.PropertyName.Equals("SelectedAuxBus"))
            {
                UpdateAuxBtnToView(ViewModel.SelectedAuxBus);
            }
        }

        /// <summary>
        /// Queues an update for the aux bus whose name, pair flag or router-control flag changed,
        /// keyed by the property's DID.
        /// </summary>
        private void OnUpdateLogicalAuxBus(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty prop = sender as DeviceProperty;
                    if (prop != null)
                    {
                        int logicalAuxBusDID = (int)prop.DID;

                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateLogicalAuxBusMessage(this, logicalAuxBusDID);

                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Queues an update for the clip-store channel whose select value changed, keyed by the
        /// property's DID.
        /// </summary>
        private void OnUpdateAuxClipStoreChannel(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty prop = sender as DeviceProperty;
                    if (prop != null)
                    {
                        int auxClipStoreDID = (int)prop.DID;

                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateAuxClipStoreMessage(this, auxClipStoreDID);

                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// An IP address change queues the clip-store visibility update keyed by that property's
        /// DID.
        /// </summary>
        private void OnClipStoreIPAddressChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty prop = sender as DeviceProperty;
                    if (prop != null)
                    {
                        int clipStoreIPAddressDID = (int)prop.DID;

                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateClipStoreVisibleMessage(this, clipStoreIPAddressDID);

                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// ClipStore raises PropertyChanged for several properties, so only NumOfEnabledClipStore
        /// is acted on. It reuses the ClipStoreIPAddress DID, which makes it produce the same
        /// visibility update as an address change.
        /// </summary>
        private void OnNumOfEnabledClipStoreChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName.Equals("NumOfEnabledClipStore"))
                {
                    if (!DesignerProperties.GetIsInDesignMode(this))
                    {
                        int clipStoreIPAddressDID = (int)SystemResources.Frame.SystemConfig.ClipStoreIPAddress.DID;

                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateClipStoreVisibleMessage(this, clipStoreIPAddressDID);

                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Queues a suite update keyed by the DID of the changed suite name or aux output type.
        /// </summary>
        private void OnUpdateSuite(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty prop = sender as DeviceProperty;
                    if (prop != null)
                    {
                        int suiteNameDID = (int)prop.DID;

                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSuiteMessage(this, suiteNameDID);

                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnAuxButtonChecked(object sender, RoutedEventArgs e)
        {
            // Scrolls the checked aux button into its scroll container's view.
            FrameworkElement element = sender as FrameworkElement;
            element.BringIntoView();
        }

        /// <summary>
        /// Opens the filter keyboard with the clicked knob's current value and title and makes that
        /// knob the master knob. FilterKeyboard_Enter applies the result, and nothing opens when
        /// the knob has no value.
        /// </summary>
        private void OnExecuteFilterKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control knobControl = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = knobControl;
                if (knobControl.KnobValue != null)
                {
                    filterkeyboard.Input = knobControl.KnobValue;
                    filterkeyboard.HeaderMsg = knobControl.Title.ToString();
                    filterkeyboard.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Update Log Src model Title
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        private void FilterKeyboard_Enter(object sender, object value)
        {
            // A null value leaves the keyboard open and the filter unchanged. Otherwise the same
            // text goes to the filter model and to the source list.
            if (value != null)
            {
                string input = value.ToString();
                ViewModel.LogSrcFilterModel.FilterText = input;
                ViewModel.SourceListInstance.SetFilterText(input);
                filterkeyboard.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #region Keypad events
        /// <summary>
        /// Opens the keypad for the knob that was clicked.
        /// </summary>
        /// <param name="sender"></param>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // Opens the keypad for the clicked knob, bounded by the knob's min and max. While the
            // modal keypad is open, turning the knob pushes each new value into it through
            // OnKeypadTextInputUpdated, and that link is removed once ShowDialog returns.
            try
            {
                currentKeypadKnob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = currentKeypadKnob;
                if (currentKeypadKnob.KnobValue != null)
                {
                    keypad.Input = currentKeypadKnob.KnobValue;
                    keypad.HeaderMsg = currentKeypadKnob.Title.ToString();
                    keypad.KnobMax = currentKeypadKnob.KnobValueMax;
                    keypad.KnobMin = currentKeypadKnob.KnobValueMin;
                    // when keypad is open, update the value in keypad
                    currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                    keypad.ShowDialog();
                    currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Set the encoder knob value via the control key pad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            // Turns a 1-based knob value into a zero-based output number, remaps it by frame type,
            // and lets the view model pick the output. IsSchooner: 70 gives 69, which becomes 37,
            // and 64 gives 63, one below firstSchoonerModIO, which becomes 31. IsSlapshot: 501
            // gives 500, which becomes 16, and 500 gives 499, which becomes 15. IsSalsa: an id
            // equal to OutputMax16x8 becomes NumberOfVideoIOOutput16x8, and one equal to
            // NumberOfVideoIOOutput16x8 - 1 becomes OutputMax16x8.
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;
            // The direct cast throws for a sender of another type, so this check only catches a
            // null sender.
            if (knobControl != null)
            {
                int selectedID = Convert.ToInt32(Value) - 1;
                if (Frame.Instance.IsSalsa)
                {
                    if (selectedID == Frame.Instance.ResourceModel.OutputMax16x8)
                    {
                        selectedID = Frame.Instance.ResourceModel.NumberOfVideoIOOutput16x8;
                    }
                    else if (selectedID == Frame.Instance.ResourceModel.NumberOfVideoIOOutput16x8 - 1)
                    {
                        selectedID = Frame.Instance.ResourceModel.OutputMax16x8;
                    }
                }
                else if (Frame.Instance.IsSchooner)
                {
                    if (selectedID >= firstSchoonerModIO)
                    {
                        selectedID -= SchoonerOffset;
                    }
                    else if (selectedID == firstSchoonerModIO - 1)
                    {
                        selectedID = 31;
                    }
                }
                else if (Frame.Instance.IsSlapshot)
                {
                    if (selectedID >= firstSlapshotHDMI)
                    {
                        selectedID -= SlapshotOffset;
                    }
                    else if (selectedID == firstSlapshotHDMI - 1)
                    {
                        selectedID = 15;
                    }
                }

                ViewModel.SelectedPhysicalOutput = ViewModel.getAvailablePhysicalSource(selectedID, true);
                if (ViewModel.MasterKnobControl != knobControl)
                {
                    ViewModel.MasterKnobControl = knobControl;
                }
            }
        }
        /// <summary>
        /// Called when the UI key pad trim button is pressed (a user tried to enter more than 1 decimal place)
        /// </summary>
        /// <param name="sender"></param>
        protected void OnKeypadTrim(object sender, object Value)
        {
            // Re-attaches knob tracking when the keypad had paused it. A value that is not just a
            // dot is taken as a 1-based number and passed straight to getAvailablePhysicalSource
            // with false, with no frame-type remapping.
            keypad = (SWR_Num_Input)sender;
            if (keypad.IsUpdateStopAwhile)
            {
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }
            if (!MMSMasterHelper.IsDot(Value))
            {
                int selectedID = Convert.ToInt32(Value) - 1;
                ViewModel.SelectedPhysicalOutput = ViewModel.getAvailablePhysicalSource(selectedID, false);
            }
        }
        /// <summary>
        /// Fires when the keypad enters a new value.
        /// </summary>
        /// <param name="sender"></param>
        private void OnKeypadEnter(object sender, object Value)
        {
            // Selects the entered output the same way as OnKeypadTrim, then hides the keypad and
            // clears the master knob so the knob no longer drives the selection.
            keypad = (SWR_Num_Input)sender;
            if (!MMSMasterHelper.IsDot(Value))
            {
                int selectedID = Convert.ToInt32(Value) - 1;
                ViewModel.SelectedPhysicalOutput = ViewModel.getAvailablePhysicalSource(selectedID, false);
            }
            keypad.Visibility = System.Windows.Visibility.Collapsed;
            ViewModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Fires when the keypad is canceled out of.
        /// </summary>
        /// <param name="sender"></param>
        private void OnKeypadCancel(object sender)
        {
            // cancel also clears the knob from master, so the value not entered in the keypad has no effect; the knob updates from its position
            ViewModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Fires from the keypad to let it unsubscribe from knob updates before cancel/enter is pressed at the keypad
        /// </summary>
        /// <param name="sender"></param>
        private void OnStopUpdateTextInput(object sender, object Value)
        {
            // Called by the keypad before Enter or Cancel, so knob movement stops reaching a
            // keypad that is closing.
            currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        /// <summary>
        /// Fires from the control knob to let the keypad know the value has changed from the knob and it should update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        private void OnKeypadTextInputUpdated(object sender, object Value)
        {
            // Forwards the knob's new value to the open keypad as text.
            keypad.UpdateTextInput(Value.ToString());
        }
        #endregion

        #endregion

        #region Private Methods
        /// <summary>
        /// Shows an OK/Cancel notice naming the two outputs of a pair and sets cancel to true only
        /// when the user pressed Cancel. If building or showing the dialog throws, cancel is false
        /// and the caller goes ahead.
        /// </summary>
        private void CheckAndDiplayMsgForSuiteChanged(int auxPair1, int auxPair2, out bool cancel)
        {
            try
            {
                string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OutAffectedMsg1").InnerText;

                //add schooner offset
                int MAX_OUTPUT_SCHOONER = 32;
                int MAX_OUTPUT_SLAPSHOT = 16;
                // The numbers arrive already reduced by the frame offset, so the offset is added
                // back for display. Example on an IsSchooner frame: an output named with 70
                // arrives as 38 and its partner as 37; since 38 is above 32, the dialog shows 70,
                // 69. The check looks only at auxPair1.
                if (Frame.Instance.IsSchooner && auxPair1 > MAX_OUTPUT_SCHOONER)
                {
                    auxPair1 += SchoonerOffset;
                    auxPair2 += SchoonerOffset;
                }
                else if (Frame.Instance.IsSlapshot && auxPair1 > MAX_OUTPUT_SLAPSHOT)
                {
                    auxPair1 += SlapshotOffset;
                    auxPair2 += SlapshotOffset;
                }
                string outputList = auxPair1.ToString() + ", " + auxPair2.ToString();

                _confirmationDialogBox = new Dialog_Box(title, message + outputList, MessageBoxButton.OKCancel);
                _confirmationDialogBox.messageTextBox.FontSize = 16;
                _confirmationDialogBox.DialogBoxClicked += DialogBoxClicked;
                _confirmationDialogBox.Topmost = true;
                _confirmationDialogBox.Owner = Application.Current.MainWindow;
                _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                _confirmationDialogBox.ShowDialog();

                if (_confirmationDialogBox.Tag is bool && (bool)_confirmationDialogBox.Tag)
                    cancel = true;
                else
                    cancel = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                cancel = false;
            }
        }

        /// <summary>
        /// Collects the 1-based numbers, parsed from output names, of every output with an aux
        /// origin routed to bus currAux, in any suite. If a name cannot be parsed, the error is
        /// logged and the list gathered so far is returned.
        /// </summary>
        private List<int> GetAffectedOutForAuxPairChanged(int currAux)
        {
            List<int> affectedOuts = new List<int>();
            try
            {
                foreach (OutputMapping output in SystemResources.Frame.OutputMapping)
                {
                    if (Convert.ToInt16(output.Origin.Property) == (int)eOutputOrigin.eAuxOrigin || Convert.ToInt16(output.Origin.Property) == (int)eOutputOrigin.eAuxOriginPiggyBack)
                    {
                        if (Convert.ToInt16(output.AuxBus.Property) == currAux)
                        {
                            string[] selectedOutputName = output.Name.Split(new char[] { ' ' });
                            string outputIndex = selectedOutputName[selectedOutputName.Length - 1];
                            affectedOuts.Add(Convert.ToInt16(outputIndex));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return affectedOuts;
        }

        /// <summary>
        /// Shows an OK/Cancel notice followed by the comma-separated output numbers. An empty list
        /// still shows the dialog with no numbers. cancel is true only for a Cancel click and false
        /// if the dialog fails.
        /// </summary>
        private void DiplayMsgForAuxPairChanged(List<int> affectedOuts, out bool cancel)
        {
            try
            {
                string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OutAffectedMsg2").InnerText;
                string outputList = "";
                foreach (int num in affectedOuts)
                {
                    if (outputList == "")
                    {
                        outputList = num.ToString();
                    }
                    else
                    {
                        outputList = outputList + ", " + num.ToString();
                    }
                }

                _confirmationDialogBox = new Dialog_Box(title, message + outputList, MessageBoxButton.OKCancel);
                _confirmationDialogBox.messageTextBox.FontSize = 12;
                _confirmationDialogBox.DialogBoxClicked += DialogBoxClicked;
                _confirmationDialogBox.Owner = Application.Current.MainWindow;
                _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                _confirmationDialogBox.Topmost = true;
                _confirmationDialogBox.ShowDialog();

                if (_confirmationDialogBox.Tag is bool && (bool)_confirmationDialogBox.Tag)
                    cancel = true;
                else
                    cancel = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                cancel = false;
            }
        }

        /// <summary>
        /// Same OK/Cancel flow as CheckAndDiplayMsgForSuiteChanged, using the OutAffectedMsg3 text
        /// and showing the two numbers without any frame-offset adjustment.
        /// </summary>
        private void CheckSetDefAndDiplayMsgForSuiteChanged(int auxPair1, int auxPair2, out bool cancel)
        {
            try
            {
                string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OutAffectedMsg3").InnerText;
                string outputList = auxPair1.ToString() + ", " + auxPair2.ToString();

                _confirmationDialogBox = new Dialog_Box(title, message + outputList, MessageBoxButton.OKCancel);
                _confirmationDialogBox.messageTextBox.FontSize = 16;
                _confirmationDialogBox.DialogBoxClicked += DialogBoxClicked;
                _confirmationDialogBox.Owner = Application.Current.MainWindow;
                _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                _confirmationDialogBox.Topmost = true;
                _confirmationDialogBox.ShowDialog();

                if (_confirmationDialogBox.Tag is bool && (bool)_confirmationDialogBox.Tag)
                    cancel = true;
                else
                    cancel = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                cancel = false;
            }
        }
        #endregion

        #region public operations
        /// <summary>
        /// Safe to call from any thread: off the UI thread it posts itself to the Dispatcher at
        /// Send priority with the same id; on it, it scrolls directly.
        /// </summary>
        public void BringPhysicalOutputBtnIntoView(int id)
        {
            try
            {
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new BringIntoViewCallBack(BringPhysicalOutputBtnIntoView), id);
                }
                else
                {
                    UpdatePhysicalBtnToView(id);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same marshalling as BringPhysicalOutputBtnIntoView, ending in UpdateAuxBtnToView.
        /// </summary>
        public void BringAuxBtnIntoView(int id)
        {
            try
            {
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new BringIntoViewCallBack(BringAuxBtnIntoView), id);
                }
                else
                {
                    UpdateAuxBtnToView(id);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Has to be called by GUI thread
        /// </summary>
        /// <param name="id"></param>
        private void UpdatePhysicalBtnToView(int id)
        {
            // Expects the items control's template to be ScrollViewer, then ItemsPresenter, then
            // VirtualizingWrapPanel, and does nothing before the template is applied. vheight adds
            // one ChildHeight per item up to and including the match, so it ends at the bottom
            // edge of the matching item.
            if (VisualTreeHelper.GetChildrenCount(CtrlSrcItemsControl) != 0)
            {
                ScrollViewer ItemControlScrollViewer = VisualTreeHelper.GetChild(CtrlSrcItemsControl, 0) as ScrollViewer;
                ItemsPresenter itemPresenter = (ItemsPresenter)ItemControlScrollViewer.Content;
                VirtualizingWrapPanel panel = VisualTreeHelper.GetChild(itemPresenter, 0) as VirtualizingWrapPanel;

                double vheight = 0.0d;
                int i = 0;
                bool found = false;
                if (CtrlSrcItemsControl.ItemsSource != null)
                {
                    foreach (PhysicalOutputModel physOutputModel in CtrlSrcItemsControl.ItemsSource)
                    {
                        i++;
                        vheight += panel.ChildHeight;
                        if (physOutputModel.OutputIndex == id)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                // Example with ChildHeight 40 and the match fifth: vheight is 200, so the item's
                // top is at 160. If 160 is at or above the current offset, the list scrolls to
                // 160. Otherwise, with a viewport of 120 and an offset of 0, 200 is at least 120,
                // so it scrolls to 80, which puts the item's bottom on the viewport's bottom. A
                // fully visible item causes no scroll and no save.
                if (found)
                {
                    if (vheight - panel.ChildHeight <= panel.VerticalOffset)
                    {
                        ItemControlScrollViewer.ScrollToVerticalOffset(vheight - panel.ChildHeight);
                        SetvOffSet(vheight - panel.ChildHeight);
                    }
                    else if (vheight >= panel.ViewportHeight + panel.VerticalOffset)
                    {
                        ItemControlScrollViewer.ScrollToVerticalOffset(vheight - panel.ViewportHeight);
                        SetvOffSet(vheight - panel.ViewportHeight);
                    }
                }
                else
                {
                    // The id is not in the current list, for example after a view switch filtered
                    // it out, so the last offset saved for this view is restored.
                    ItemControlScrollViewer.ScrollToVerticalOffset(GetvOffSet());
                }
            }
        }

        /// <summary>
        /// Has to be called by GUI thread
        /// </summary>
        /// <param name="id"></param>
        private void UpdateAuxBtnToView(int id)
        {
            // Chooses the items control of the master origin suite, with suite 1 as the default
            // for other values. Rows are counted as eight buttons per line, so one ChildHeight is
            // added at items 1, 9, 17 and so on; a match at item 10 gives vheight of two rows. If
            // the id is missing, vheight covers every row. Unlike the physical list, the offset
            // reached here is not saved.
            ItemsControl itemsControl = Suite1ItemsControl;
            switch ((SuiteIDType)ViewModel.MasterOriginSuite)
            {
                case SuiteIDType.SUITE_A:
                    itemsControl = Suite1ItemsControl;
                    break;
                case SuiteIDType.SUITE_B:
                    itemsControl = Suite2ItemsControl;
                    break;
                case SuiteIDType.SUITE_C:
                    itemsControl = Suite3ItemsControl;
                    break;
                case SuiteIDType.SUITE_D:
                    itemsControl = Suite4ItemsControl;
                    break;
            }

            if (VisualTreeHelper.GetChildrenCount(itemsControl) != 0)
            {
                ScrollViewer ItemControlScrollViewer = VisualTreeHelper.GetChild(itemsControl, 0) as ScrollViewer;
                ItemsPresenter itemPresenter = (ItemsPresenter)ItemControlScrollViewer.Content;
                VirtualizingWrapPanel panel = VisualTreeHelper.GetChild(itemPresenter, 0) as VirtualizingWrapPanel;

                double vheight = 0.0d;
                int NumOfBtnPerLine = 8;
                int i = 0;
                if (itemsControl.ItemsSource != null)
                {
                    foreach (var auxBus in itemsControl.ItemsSource)
                    {
                        i++;
                        if (i % NumOfBtnPerLine == 1)
                        {
                            vheight += panel.ChildHeight;
                        }

                        if ((auxBus as LogicalAuxBusModel).AuxID == id)
                        {
                            break;
                        }
                    }
                }

                if (vheight - panel.ChildHeight <= panel.VerticalOffset)
                {
                    ItemControlScrollViewer.ScrollToVerticalOffset(vheight - panel.ChildHeight);
                }
                else if (vheight >= panel.ViewportHeight + panel.VerticalOffset)
                {
                    ItemControlScrollViewer.ScrollToVerticalOffset(vheight - panel.ViewportHeight);
                }
                
            }
        }

        /// <summary>
        /// Saves the offset into the field for whichever view, normal or modular IO, is active now.
        /// </summary>
        private void SetvOffSet(double vOffset)
        {
            if(!ViewModel.IsModularIOChecked)
            {
                lastOutputScrollLocation = vOffset;
            }
            else
            {
                lastModularScrollLocation = vOffset;
            }
        }

        /// <summary>
        /// Returns the offset saved for the active view, or 0 if none has been saved yet.
        /// </summary>
        private double GetvOffSet()
        {
            if(!ViewModel.IsModularIOChecked)
            {
                return lastOutputScrollLocation;
            }
            else
            {
                return lastModularScrollLocation;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Exposes the same view model to the base page. The setter casts, so assigning any
        /// PageModelBase that is not an Eng_Outputs_ViewModel throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }

            protected set
            {
                _viewModel = (Eng_Outputs_ViewModel)value;
            }
        }

        /// <summary>
        /// Typed access to the same object as PageModel, used throughout this class.
        /// </summary>
        public Eng_Outputs_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }
        #endregion
    }
}
