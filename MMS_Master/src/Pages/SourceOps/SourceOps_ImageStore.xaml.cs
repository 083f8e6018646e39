/*
 * Drives a source-operations page for an image store. The page reacts to change notifications from
 * the frame's image store buses, input pairs, output channels, aux bus sources and clip store
 * selections by queuing UI update messages. It lets the operator pick a channel and assign it a
 * logical source by knob, numeric keypad or source list, optionally narrowed by a filter typed on
 * an on-screen keyboard. The page and its view model share one view-model object, reached both
 * through DataContext and the static Instance. Subscriptions made through Resubscribe in the
 * constructor are removed in CleanUpResources, and source edits always write to MasterParam and
 * then mirror the id into the source list selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Panel_Control;
using Devices;
using Devices.ImageStore;
using SharedEnums;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using AuxSource = Devices.AuxBus.AuxSource;


namespace MMS_Master.Pages.SourceOps
{
	/// <summary>
	/// Interaction logic for SourceOps_ImageStore.xaml
	/// </summary>
	public partial class SourceOps_ImageStore : PageBase
    {
        #region Commands

        /// <summary>
        /// Routed commands with this page as owner type; the Execute methods below read a model
        /// object from e.Parameter or the sender control from e.OriginalSource.
        /// </summary>
        public static RoutedCommand FeatureSelect = new RoutedCommand("FeatureSelect", typeof(SourceOps_ImageStore));
        public static RoutedCommand ChannelSelect = new RoutedCommand("ChannelSelect", typeof(SourceOps_ImageStore));
        public static RoutedCommand ShowAllSelect = new RoutedCommand("ShowAllSelect", typeof(SourceOps_ImageStore));

        #endregion

        #region members

        /// <summary>
        /// Numeric keypad dialog, created once in the constructor and reused; keypad_Enter replaces
        /// this reference with the sender of its Enter event.
        /// </summary>
        SWR_Num_Input keypad;
        /// <summary>
        /// Text keyboard dialog for the logical source filter, created once and reused for every
        /// filter entry.
        /// </summary>
        SWR_Keyboard_Input filterkeyboard;
        /// <summary>
        /// Kept so that the same delegate passed to SubscribeToLogicalSources can be handed back to
        /// UnsubscribeFromLogicalSources.
        /// </summary>
        EventHandler logicallistReadyHandler;
        /// <summary>
        /// Builds the messages that each change handler pushes onto the shared UI updater queue; it
        /// is created before Resubscribe because that call already invokes a handler directly.
        /// </summary>
        private SourceOpsImageStoreUpdateUIMessageFactory uiUpdateMessageFactory;

        #endregion

        public SourceOps_ImageStore()
            : base()
        {
            // Constructing the view model stores it in the static instance, so the Instance read
            // on the next line returns this same object and DataContext and _viewModel agree.
            this.DataContext = new SourceOps_ImageStore_ViewModel();
            _viewModel = SourceOps_ImageStore_ViewModel.Instance;
            uiUpdateMessageFactory = new SourceOpsImageStoreUpdateUIMessageFactory();
            InitializeComponent();

            // Source_List exists only after InitializeComponent has built the XAML, so this
            // hand-off must come after it; the page later drives the list's filter and selection
            // through this reference.
            ViewModel.SourceListInstance = Source_List;

            filterkeyboard = new SWR_Keyboard_Input();
            filterkeyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(FilterKeyboard_Enter);
            filterkeyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(FilterKeyboard_Cancel);
            // Enter and Cancel handlers hide this dialog rather than close it, so the same
            // instance is shown again on the next entry.
            filterkeyboard.Owner = Application.Current.MainWindow;

            keypad = new SWR_Num_Input();
            keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            keypad.Owner = Application.Current.MainWindow;

            // Fills slot 0 of the five knob slots the view model allocates.
            ViewModel.KnobControls[0] = SourceKnob;

            // Attaches all model handlers and immediately queues an initial logical source list
            // update.
            Resubscribe();
        }

        #region Subscribe/Unsubscribe

        /// <summary>
        /// Each call here has a matching removal in UnSubscribe; a subscription added without its
        /// removal stays attached after CleanUpResources.
        /// </summary>
        private void Subscribe()
        {
            SubscribeToSystemModel();
            SubscribeToLogicalSrcList();
            SubscribeToAuxBusSources();
            SubscribeClipStoreSelect();
            SubscribeToImageStoreInputBus();
            SubscribeToImageStoreInputPair();
            SubscribeToImageStoreOutputListEnchilada();
        }

        private void UnSubscribe()
        {
            UnsubscribeToSystemModel();
            UnsubscribeToAuxBusSources();
            UnsubscribeFromLogicalSrcList();
            UnsubscribeToImageStoreInputBus();
            UnsubscribeClipStoreSelect();
            UnsubscribeToImageStoreInputPair();
            UnsubscribeFromImageStoreOutputListEnchilada();
        }

        #endregion

        #region UI State Reset

        /// <summary>
        /// Handlers are removed before the reset calls, so changes raised while state is reset no
        /// longer queue messages for this page; the base cleanup runs last.
        /// </summary>
        public override void CleanUpResources()
        {
            UnSubscribe();
            ResetImageStoreInputBusState();
            ResetImageStoreInputState();
            ResetStillStoreInputPairState();
            ResetImageStoreOutputState();
            ResetAuxSourceStates();
            ResetAuxBusClipStoreSelectState();

            base.CleanUpResources();
        }

        #endregion

        #region Subscribe to Auto-Notifying Property events

        /// <summary>
        /// An exception from subscribing is logged and swallowed so the page still constructs;
        /// subscriptions made before the failing call stay attached and base.Resubscribe is
        /// skipped.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                Subscribe();
                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        //Logical Source List
        private void SubscribeToLogicalSrcList()
        {
            logicallistReadyHandler = new EventHandler(OnLogicalSourceListReady);
            // If the list became ready before this subscription, no event would arrive, so the
            // handler is also invoked once directly with a null sender.
            SubscribeToLogicalSources(logicallistReadyHandler);
            // make sure we're already loaded
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            // Subtracting a delegate with the same target and method leaves this field null,
            // because delegate equality compares target and method.
            logicallistReadyHandler -= new EventHandler(OnLogicalSourceListReady);
        }

        private void SubscribeToImageStoreOutputListEnchilada()
        {
            // IsEnabled and VideoKeyMode of every output channel feed one handler, so a change to
            // either queues the same image store output message.
            foreach (var channel in SystemResources.Frame.ImageStore.ImageStoreOutputList)
            {
                channel.IsEnabled.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreChannelPropertyChanged);
                channel.VideoKeyMode.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreChannelPropertyChanged);
            }
        }

        private void UnsubscribeFromImageStoreOutputListEnchilada()
        {
            // A new delegate instance still removes the one added earlier because delegates
            // compare equal by target and method; every unsubscribe in this page depends on that.
            foreach (var channel in SystemResources.Frame.ImageStore.ImageStoreOutputList)
            {
                channel.IsEnabled.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreChannelPropertyChanged);
                channel.VideoKeyMode.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreChannelPropertyChanged);
            }
        }

        private void SubscribeToImageStoreInputPair()
        {
            // IsVideoKey is the pair state that GetEvenProcessInputBus reads to choose between the
            // cut and second video bus lists.
            foreach (var pair in SystemResources.Frame.StillStoreInputPairs)
            {
                pair.IsVideoKey.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputPairPropertyChanged);
            }
        }

        private void UnsubscribeToImageStoreInputPair()
        {
            foreach (var pair in SystemResources.Frame.StillStoreInputPairs)
            {
                pair.IsVideoKey.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputPairPropertyChanged);
            }
        }

        private void SubscribeToImageStoreInputBus()
        {
            // All three bus lists watch the same two properties with one handler, so a
            // BusSourceFront or IsXptOverride change on any bus queues one bus update message.
            foreach (var bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList)
            {
                bus.BusSourceFront.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
                bus.IsXptOverride.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
            }
            foreach (var bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList)
            {
                bus.BusSourceFront.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
                bus.IsXptOverride.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
            }
            foreach (var bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList)
            {
                bus.BusSourceFront.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
                bus.IsXptOverride.PropertyChanged += new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
            }
        }

        private void UnsubscribeToImageStoreInputBus()
        {
            foreach (var bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList)
            {
                bus.BusSourceFront.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
                bus.IsXptOverride.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
            }
            foreach (var bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList)
            {
                bus.BusSourceFront.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
                bus.IsXptOverride.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
            }
            foreach (var bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList)
            {
                bus.BusSourceFront.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
                bus.IsXptOverride.PropertyChanged -= new PropertyChangedEventHandler(OnImageStoreInputBusPropertyChanged);
            }
        }

        // AuxBus Sources
        private void SubscribeToAuxBusSources()
        {
            // Seven per-source properties feed one handler, and the sender is not passed to the
            // factory, so every change queues the same page-level aux source message.
            foreach (var src in SystemResources.Frame.AuxBus.Sources)
            {
                src.AuxBusIsPair.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxBusIsVideoKey.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxGreenOnState.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxName.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxRedOnState.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxYUVOnState.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.Near.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
            }
        }

        private void UnsubscribeToAuxBusSources()
        {
            foreach (var src in SystemResources.Frame.AuxBus.Sources)
            {
                src.AuxBusIsPair.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxBusIsVideoKey.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxGreenOnState.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxName.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxRedOnState.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.AuxYUVOnState.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
                src.Near.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusPropertyChanged);
            }
        }

        private void SubscribeClipStoreSelect()
        {
            // Walks three nesting levels (collections of arrays of channels) so that every clip
            // store channel's AuxClipStoreSelect is watched.
            foreach (ObservableCollection<AuxBusClipStoreChannel[]> auxClipStores in SystemResources.Frame.AuxClipStoreChannel)
            {
                foreach (AuxBusClipStoreChannel[] clipStoresPairs in auxClipStores)
                {
                    foreach (AuxBusClipStoreChannel clipSource in clipStoresPairs)
                    {
                        clipSource.AuxClipStoreSelect.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusVisibilityPropertyChanged);
                    }
                }
            }

            // WhatSuiteAmI shares the visibility handler, so a change to it also queues an aux
            // channel visibility update.
            SystemResources.Frame.Surface_Global.WhatSuiteAmI.PropertyChanged += new PropertyChangedEventHandler(OnAuxBusVisibilityPropertyChanged);
        }

        private void UnsubscribeClipStoreSelect()
        {
            foreach (ObservableCollection<AuxBusClipStoreChannel[]> auxClipStores in SystemResources.Frame.AuxClipStoreChannel)
            {
                foreach (AuxBusClipStoreChannel[] clipStoresPairs in auxClipStores)
                {
                    foreach (AuxBusClipStoreChannel clipSource in clipStoresPairs)
                    {
                        clipSource.AuxClipStoreSelect.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusVisibilityPropertyChanged);
                    }
                }
            }

            SystemResources.Frame.Surface_Global.WhatSuiteAmI.PropertyChanged -= new PropertyChangedEventHandler(OnAuxBusVisibilityPropertyChanged);
        }


        #endregion

        #region MessageFactory

        /// <summary>
        /// Runs both as the ready event and as a direct call with a null sender, which it ignores;
        /// the constant is handed to the factory unchanged.
        /// </summary>
        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            const int numHighestIndexToUpdate = 12;
            var message = uiUpdateMessageFactory.CreateUpdateLogicalSourceListMessage(this, numHighestIndexToUpdate);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Like every handler in this region, it ignores sender and event args, builds a message
        /// for this page and adds it to the shared UIUpdater queue instead of updating controls
        /// inside the notification.
        /// </summary>
        private void OnImageStoreChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = uiUpdateMessageFactory.CreateUpdateImageStorePropertyChangedMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnImageStoreInputPairPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = uiUpdateMessageFactory.CreateUpdateImageStoreInputPropertyChangedMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }

		private void OnImageStoreInputBusPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            var message = uiUpdateMessageFactory.CreateImageStoreInputBusUpdateMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
		}

        private void OnAuxBusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = uiUpdateMessageFactory.CreateAuxBusSourceUpdateMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnAuxBusVisibilityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = uiUpdateMessageFactory.CreateAuxBusChannelVisibilityUpdateMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }
        #endregion

        #region Knob Controls

        protected void OnExecuteFilterKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // MasterKnobControl is set before the null check, so a sender that is not a knob
            // clears it to null.
            var knobControl = sender as CustomControls.MMS_Knob_Control;
            PageModel.MasterKnobControl = knobControl;
            if (knobControl != null && knobControl.KnobValue != null)
            {
                // The keyboard opens modally, prefilled with the knob's current value and headed
                // with its title; the result returns through FilterKeyboard_Enter or
                // FilterKeyboard_Cancel.
                filterkeyboard.Input = knobControl.KnobValue;
                filterkeyboard.HeaderMsg = knobControl.Title.ToString();
                filterkeyboard.ShowDialog();
            }
        }

        private void FilterKeyboard_Enter(object sender, object value)
        {
            // The text goes to both the filter model and the source list so the two match;
            // MasterKnobControl stays set here, while Cancel clears it.
            var txt = value.ToString();
            ViewModel.LogicalSourceFilterModel.FilterText = txt;
            ViewModel.SourceListInstance.SetFilterText(txt);
            filterkeyboard.Visibility = Visibility.Hidden;
        }

        private void FilterKeyboard_Cancel(object sender)
        {
            PageModel.MasterKnobControl = null;
            filterkeyboard.Visibility = Visibility.Hidden;
        }

        private void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            var knobControl = sender as CustomControls.MMS_Knob_Control;
            PageModel.MasterKnobControl = knobControl;

            // The keypad range is 0 to the current logical source count; Convert.ToInt16 throws if
            // the knob value is not numeric or lies outside the short range.
            if (knobControl.KnobValue != null)
            {
                keypad.Input = Convert.ToInt16(knobControl.KnobValue);
                keypad.HeaderMsg = knobControl.Title.ToString();
                keypad.KnobMax = ViewModel.NumberOfLogicalSourceList;
                keypad.KnobMin = 0;
                keypad.ShowDialog();
            }
        }

        private void OnKnobValueSet(object sender, object Value)
        {
            // Runs when a knob is turned. With a filter active, GetSourceInt takes the turn
            // direction and the knob value and yields an id through tempCurrentId, and nothing is
            // set when it returns false. Without a filter, the event's Value is used directly,
            // e.g. Value 7 sets source 7.
            CustomControls.MMS_Knob_Control knobControl = (CustomControls.MMS_Knob_Control)sender;

            if(ViewModel.LogicalSourceFilterModel.IsFilter)
            {
                // filter is active
                short tempCurrentId = short.MinValue;
                int newValue = Convert.ToInt32(knobControl.KnobValue);
                if (ViewModel.LogicalSourceFilterModel.GetSourceInt(knobControl.IsValueIncrease, newValue, out tempCurrentId))
                {
                    SetSourceValue(tempCurrentId);
                }
            }
            else
            {
                // filter is inactive
                short canLiveInt = Convert.ToInt16(Value);
                SetSourceValue(canLiveInt);
            }

            // The turned knob becomes the master knob if it was not already.
            if (PageModel.MasterKnobControl != knobControl)
                PageModel.MasterKnobControl = knobControl;
        }

        private void keypad_Enter(object sender, object Value)
        {
            // A dot entry applies nothing and leaves the keypad visible; MasterKnobControl is
            // cleared in both cases.
            if (!MMSMasterHelper.IsDot(Value))
            {
                // The keypad field is replaced by the event's sender before the value is applied.
                keypad = (SWR_Num_Input)sender;

                SetSourceValue(Convert.ToInt16(Value));
                keypad.Visibility = Visibility.Hidden;
            }

            PageModel.MasterKnobControl = null;
        }

        private void keypad_Cancel(object sender)
        {
            keypad.Visibility = Visibility.Hidden;
            PageModel.MasterKnobControl = null;
        }

        #endregion

        private void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            FrameworkElement selected = sender as FrameworkElement;
            // Checked buttons are scrolled into view only while the view model is unlocked.
            if (selected != null && !ViewModel.IsLocked)
            {
                selected.BringIntoView();
            }
        }

        #region Button Execute Actions

        private void ExecuteFeatureSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // Parameters that are not SourceOpsFeatureBase are ignored. After the feature is
            // applied, channel 0's first channel becomes the edit target unless channel 0 is
            // split, in which case the current MasterParam is kept.
            var parameter = e.Parameter as SourceOpsFeatureBase;
            if( parameter != null )
            {                
                parameter.SetValue();

                if (!ViewModel.Channels[0].Split.IsChecked)
                {
                    setChannel(ViewModel.Channels[0].Channel1);
                }
            }
        }

        private void ExecuteChannelSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // Makes the chosen channel the edit target and mirrors its source id into LogicalID
            // and the list selection, the same steps setChannel takes.
            var parameter = e.Parameter as SourceOpsParamBase;
            if (parameter != null)
            {
                ViewModel.MasterParam = parameter;
                ViewModel.LogicalID = parameter.SourceId;
                ViewModel.SourceListInstance.SetSelectedID(parameter.SourceId);
            }
        }

        private void setChannel(SourceOpsParamBase channel)
        {
            if (channel != null)
            {
                ViewModel.MasterParam = channel;
                ViewModel.LogicalID = channel.SourceId;
                ViewModel.SourceListInstance.SetSelectedID(channel.SourceId);
            }
        }

        private void SetSourceValue(short newValue)
        {
            // With no MasterParam nothing happens, so a source chosen before any channel is set is
            // dropped; UpdateImageStoreBusInfor assigns a default MasterParam when none is set.
            if (ViewModel.MasterParam != null)
            {
                ViewModel.MasterParam.SetValue(newValue);
                ViewModel.SourceListInstance.SetSelectedID(newValue);
            }
        }

        /// <summary>
        /// Same as SetSourceValue but takes an int id from the source list; Convert.ToInt16 throws
        /// for ids beyond the short range.
        /// </summary>
        private void OnSourceIDSelect(int selectedID)
        {
            if (ViewModel.MasterParam != null)
            {
                ViewModel.MasterParam.SetValue(Convert.ToInt16(selectedID));
                ViewModel.SourceListInstance.SetSelectedID(selectedID);
            }
        }
        #endregion

        private void ExecuteShowAllSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Only unchecking acts: the filter model gets the text None while the list gets an
                // empty filter. An OriginalSource that is not a check box makes button null, and
                // the resulting exception is logged by the catch.
                CustomControls.MMS_Check_Box button = e.OriginalSource as CustomControls.MMS_Check_Box;
                if(button.IsChecked == false)
                {
                    ViewModel.LogicalSourceFilterModel.FilterText = "None";
                    ViewModel.SourceListInstance.SetFilterText(string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region ViewModel

        /// <summary>
        /// Same object as DataContext (see constructor); PageModel and ViewModel both return it.
        /// </summary>
        private SourceOps_ImageStore_ViewModel _viewModel;
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            // The cast throws InvalidCastException if a page model of another type is assigned.
            protected set { _viewModel = (SourceOps_ImageStore_ViewModel)value; }
        }

        public SourceOps_ImageStore_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        #endregion

    }

    /// <summary>
    /// Holds the page's editable state: the edit target MasterParam, its logical id, the lock flag,
    /// the filter model, one channel panel and one aux panel per aux source, plus helpers that
    /// resolve image store input buses from the frame's lists.
    /// </summary>
    public class SourceOps_ImageStore_ViewModel: PageModelBase
    {
        #region Public Properties

        private bool isLocked;
        private short logicalID;
        private SourceOpsParamBase masterParam;

        /// <summary>
        /// Like the other setters here, raises PropertyChanged only when the value actually
        /// changes, so repeated writes from the page do not refresh bindings.
        /// </summary>
        public short LogicalID
        {
            get { return logicalID; }
            set
            {
                if (logicalID != value)
                {
                    logicalID = value;
                    OnPropertyChanged("LogicalID");
                }
            }
        }
        public SourceOpsParamBase MasterParam
        {
            get { return masterParam; }
            set
            {
                if (masterParam != value)
                {
                    masterParam = value;
                    OnPropertyChanged("MasterParam");
                }
            }
        }

        /// <summary>
        /// Computed from the base LogicalSourceListModel, so it raises no change itself;
        /// UpdateLogicalSource announces it after the list is rebuilt.
        /// </summary>
        public int NumberOfLogicalSourceList
        {
            get { return LogicalSourceListModel.Count; }
        }

        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        /// <summary>
        /// These three are assigned only in Init.
        /// </summary>
        public LogSrcFilterViewModel LogicalSourceFilterModel { get; private set; }
        public List<ChannelPanelModel> Channels { get; private set; }
        public List<AuxPanelModel> AuxChannels { get; private set; }
        #endregion

        #region Constructor and Init

        private static SourceOps_ImageStore_ViewModel _instance;
        /// <summary>
        /// Each construction overwrites the static instance, so Instance returns the most recently
        /// constructed view model; the page relies on this to reach the object it just created.
        /// </summary>
        public SourceOps_ImageStore_ViewModel()
        {
            _instance = this;

            KnobControls = new CustomControls.MMS_Knob_Control[5];
            MasterKnobControl = null;

            Init();
        }

        private static readonly object syncLock = new object();
        /// <summary>
        /// Creates a view model under the lock only when none has been constructed yet; the
        /// constructor writes _instance without taking the lock.
        /// </summary>
        public static SourceOps_ImageStore_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new SourceOps_ImageStore_ViewModel());
                }
            }
        }

        private void Init()
        {
            LogicalSourceFilterModel = new LogSrcFilterViewModel();

            Channels = new List<ChannelPanelModel>();
            // Exactly one channel panel, index 0, with a localized title; the page addresses it as
            // Channels[0].
            Channels.Add(new ChannelPanelModel(0, LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/SourceOps/ImageStore/ISABVidKeyPaired"), this));

            AuxChannels = new List<AuxPanelModel>();

            // One aux panel per aux bus source in source order, given the list index and the
            // source's AuxBusID, e.g. the third source gets index 2.
            for(int index = 0; index < SystemResources.Frame.AuxBus.Sources.Count; index++)
            {
                AuxSource source = SystemResources.Frame.AuxBus.Sources[index];
                AuxChannels.Add(new AuxPanelModel(index, source.AuxBusID, this));
            }
        }

        // Get Video Bus or export key of the paired image store input
        public ImageStoreInputBus GetStillStoreInputBus(int index)
        {
            // Even indices 0, 2 and 4 resolve to the first fill bus, odd indices 1, 3 and 5 to the
            // bus chosen for input pair 0, and any other index gives null. Both branches pass 0,
            // so the index only picks fill versus paired bus.
            switch (index)
            {
                case 0:
                case 2:
                case 4:
                    return GetFillInputBus(0);
                case 1:
                case 3:
                case 5:
                    return GetEvenProcessInputBus(0);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns FillBusList[0] whatever index is passed.
        /// </summary>
        private ImageStoreInputBus GetFillInputBus(int index)
        {
            return SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList[0];                   
        }

        public ImageStoreInputBus GetCutInputBus(int index)
        {
            // Indices 0 to 2 read CutBusList directly, so the list must hold at least index+1
            // entries; other indices return null.
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                    return SystemResources.Frame.ImageStore.ImageStoreInputBusList.CutBusList[index];
                default:
                    return null;
            }
        }

        public ImageStoreInputBus GetSecondVideoBus(int index)
        {
            // Same range rule as GetCutInputBus, applied to SecondVideoBusList.
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                    return SystemResources.Frame.ImageStore.ImageStoreInputBusList.SecondVideoBusList[index];
                default:
                    return null;
            }
        }

        private ImageStoreInputBus GetEvenProcessInputBus(int index)
        {
            ImageStoreInputBus tempBus = null;
            // Two bus indices share one input pair: index 0 or 1 gives pair 0, and 4 or 5 gives
            // pair 2. A video-key pair takes the cut bus of that sub-index, otherwise the second
            // video bus.
            int subIndex = index / 2;

            // if video key then get Cut Bus, else check for Second Video Bus
            if (GetBooleanFromProperty(SystemResources.Frame.StillStoreInputPairs[subIndex].IsVideoKey))
                tempBus = GetCutInputBus(subIndex);
            else
                tempBus = GetSecondVideoBus(subIndex);

            return tempBus;
        }

        /// <summary>
        /// A null Property counts as false; otherwise Convert.ToBoolean decides, e.g. a nonzero
        /// number gives true, and a value it cannot convert throws.
        /// </summary>
        public bool GetBooleanFromProperty(IProperty prop)
        {
            bool value = false;

            if (prop.Property != null)
            {
                value = Convert.ToBoolean(prop.Property);
            }

            return value;
        }

        #endregion

        #region Updates

        /// <summary>
        /// Rebuilds the list through the base, then announces the count, which the keypad uses as
        /// its maximum.
        /// </summary>
        public void UpdateLogicalSource()
        {
            UpdateLogicalSourceList();
            OnPropertyChanged("NumberOfLogicalSourceList");
        }

        /// <summary>
        /// Fans the output update out to every channel panel.
        /// </summary>
        public void UpdateImageStoreOutputInfor()
        {
            Channels.ForEach(a => a.UpdateImageStoreOutputInfor());
        }

        public void UpdateImageStoreInputPairInfor()
        {
             Channels.ForEach(a => a.UpdateImageStoreInputPair());
        }

        /// <summary>
        /// After the bus models are refreshed, a missing MasterParam defaults to channel 0's first
        /// channel and its source id, and the list selection is then resynced to MasterParam's
        /// source.
        /// </summary>
        public void UpdateImageStoreBusInfor()
        {
            Channels.ForEach(a => a.UpdateImageStoreBus());
            if (MasterParam == null)
            {
                MasterParam = Channels[0].Channel1;
                LogicalID = MasterParam.SourceId;
            }

            if(MasterParam != null)
                SourceListInstance.SetSelectedID(MasterParam.SourceId);
        }

        /// <summary>
        /// Refreshes the values of every aux panel.
        /// </summary>
        public void UpdateAuxBusSource()
        {
            AuxChannels.ForEach(a => a.UpdateValue());
        }

        /// <summary>
        /// Recomputes the visibility of every aux panel.
        /// </summary>
        public void UpdateAuxBusChannelVisibility()
        {
            AuxChannels.ForEach(a => a.UpdatePanelVisibility());
        }
        #endregion
    }

}
