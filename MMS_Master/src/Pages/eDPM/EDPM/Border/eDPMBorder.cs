/*
 * Code-behind for a page that edits the outside border of eDPM channels and posts UI refresh
 * messages when those values change. Subscribe hooks PropertyChanged on each channel's DPM and
 * Resizer border parameters and DPM effect states in SystemResources.Frame.EDPM[0]. Each
 * notification becomes a message from _uiUpdateMessageFactory, queued on
 * UIUpdater.Instance.MessageQueue. Commands, knobs and the keypad write values to SelectedItems,
 * the assigned list of the current tab's selection manager, with ViewModel.MasterParam choosing
 * the path. CleanUpResources and Resubscribe form a pair: the first detaches handlers and saves
 * the selected tab, and the second reattaches them and restores that tab.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Threading;
using MMS_Master.Pages.Shared;
using MMS_Master.Pages.eDPM.Common;
using System.Windows.Interop;
using UIShared;
using UIShared.UIUpdate;
using SwitcherMenuShared.Threading;
using Devices.CplParameters;
using CplClient;
using Devices;
using Enum = System.Enum;
using SharedEnums;
using MMS_Master.CustomControls;
namespace MMS_Master.Pages.eDPM.EDPM.Border
{
    public partial class eDPMBorder : PageBase
    {
        #region Commands
        /// <summary>
        /// Static routed commands identified by name and owner type, so every instance of the page
        /// shares the same command objects.
        /// </summary>
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMBorder));
        public static RoutedCommand CommonFr = new RoutedCommand("CommonFr", typeof(eDPMBorder));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMBorder));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMBorder));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(eDPMBorder));
        #endregion
        #region Private Fields
        /// <summary>
        /// Owns the content shown in MEResourcesGrid. Its currentTab is the source of SelectedItems
        /// and of the selection manager whose events this page follows.
        /// </summary>
        private DPMTabManager<IMEResourceContent, eDPMTabViewModel> _POUTabContentManager;
        /// <summary>
        /// A single keypad window is created once and reused for every knob. Its event handlers are
        /// attached only in the constructor.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// The knob that last opened the keypad. The keypad Enter, Trim and stop-update handlers
        /// read it without a null check, so the keypad is expected to be opened only through
        /// OnExecuteKnobValueEnter.
        /// </summary>
        private CustomControls.MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// The same object serves as DataContext, PageModel and ViewModel, so knob slots and
        /// MasterParam live on one instance.
        /// </summary>
        private eDPMBorder_ViewModel _viewModel;
        /// <summary>
        /// Re-read on every access, so it always reflects the tab that is current now. It
        /// dereferences currentTab directly, which is why most handlers test currentTab before
        /// using it.
        /// </summary>
        private List<eDPMBusCommonModel> SelectedItems
        {
            get
            {
                return _POUTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }
        /// <summary>
        /// Builds every queued UI message. Each message is created with this page as its target.
        /// </summary>
        private eDPMBorderUpdateMessageFactory _uiUpdateMessageFactory = new eDPMBorderUpdateMessageFactory();
        #endregion

        #region Constructor

        /// <summary>
        /// The order matters. The DataContext is set before InitializeComponent so bindings find
        /// the view model at load. InitializeComponent must run before InitializeContentManager,
        /// which needs MEResourcesGrid and PouTabControl. Subscribe runs last because it sets
        /// PouTabControl.SelectedIndex.
        /// </summary>
        public eDPMBorder()
        {
            _viewModel = new eDPMBorder_ViewModel();
            DataContext = _viewModel;

            InitializeComponent();
            InitializeContentManager();
            Subscribe();

            //Initialize the Knob Controls
            PageModel.KnobControls[0] = Knob1;
            // Slots 0 to 4 of the view model's knob array receive the five named knobs, in order.
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            //Keypad
            _keypad = new SWR_Num_Input();
            // The Type is set to the same value again each time the keypad opens in
            // OnExecuteKnobValueEnter.
            _keypad.Type = "eDPM";
            _keypad.Enter +=new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            _keypad.Cancel +=new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            _keypad.Trim +=new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            // Making the main window the owner keeps the modal keypad tied to the application
            // window.
            _keypad.Owner = Application.Current.MainWindow;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Registers a separate eDPM_Channel content instance for each of the two content kinds. It
        /// then runs the tab-selection handler by hand so the tab already selected gets shown and
        /// wired without waiting for a SelectionChanged event.
        /// </summary>
        public void InitializeContentManager()
        {

            _POUTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
            _POUTabContentManager.Add(DPMContent.ResizerKeyer, new eDPM_Channel());
            
            // Passing null event args is acceptable because the handler reads only the sender.
            this.OnTabSelectionChanged(PouTabControl, null);
        }

        /// <summary>
        /// Stores the selected tab index in the shared eDPMCommonModel first, so a later Subscribe
        /// can restore it. TabChangedHelper is given a null target, so it only detaches the
        /// selection-manager handlers and posts no messages.
        /// </summary>
        public override void CleanUpResources()
        {
            UnsubscribeToSystemModel();
            eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
            TabChangedHelper(_POUTabContentManager.currentTab, null);
            ViewModel.CleanUp();
            UnSubscribe();
            ResetChannelStates();
            ResetEDPMStates();
        }

        /// <summary>
        /// The reverse of CleanUpResources. Calling TabChangedHelper with a null source only
        /// attaches the handlers to the current tab and queues its tab, master-key and effect
        /// messages, and then the channel handlers are re-added.
        /// </summary>
        public override void Resubscribe()
        {
            TabChangedHelper(null, _POUTabContentManager.currentTab);
            Subscribe();
        }

        /// <summary>
        /// Each += in the loops below has a matching -= in UnSubscribe. Any new subscription needs
        /// both; otherwise a cleanup-and-resubscribe cycle leaves the handler attached twice and it
        /// runs twice per change.
        /// </summary>
        private void Subscribe()
        {
            SubscribeToSystemModel();
            ViewModel.Resubscribe();

            // The DPM path of each channel sends border parameters to handlers by category: mode,
            // color, width, softness, opacity and path. All effect on/off states go to
            // OnEDPMEffectStateChanged.
            foreach (eDPMChannel ch in SystemResources.Frame.EDPM[0].Channel)
            {
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.Mode).PropertyChanged += OnBorderModePropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderColor.Hue).PropertyChanged += OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderColor.Saturation).PropertyChanged += OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderColor.Brightness).PropertyChanged += OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthBottom).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthLeft).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthRight).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthTop).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessBottom).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessLeft).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessRight).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessTop).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.Opacity).PropertyChanged += OnBorderOpacityPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Bias).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Continuity).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Hold).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Tension).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Type).PropertyChanged += onPathControlPropertyChanged;

                ((INotifyPropertyChanged)ch.DPM.Freeze.State).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Glow.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Kurl.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Strobe.Enable).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Defocus.VideoMode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.DropShadow.Enable).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.SplitsMirrors.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.OutputRecursive.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.CornerPin.CornerPinOn).PropertyChanged += OnEDPMEffectStateChanged;
                // Every light in the channel's lighting set is watched through its light type.
                foreach (var light in ch.DPM.Lighting.Lights)
                {
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType).PropertyChanged += OnEDPMEffectStateChanged;
                }
            }

            // A second pass over the same channels covers the Resizer border. It uses the same
            // handlers, so a handler cannot tell whether a DPM or a Resizer value changed. No
            // effect states are watched here.
            foreach (eDPMChannel rs in SystemResources.Frame.EDPM[0].Channel)
            {
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.Mode).PropertyChanged += OnBorderModePropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderColor.Hue).PropertyChanged += OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderColor.Saturation).PropertyChanged += OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderColor.Brightness).PropertyChanged += OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthBottom).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthLeft).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthRight).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthTop).PropertyChanged += OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessBottom).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessLeft).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessRight).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessTop).PropertyChanged += OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.Opacity).PropertyChanged += OnBorderOpacityPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Bias).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Continuity).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Hold).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Tension).PropertyChanged += onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Type).PropertyChanged += onPathControlPropertyChanged;
            }

            // Setting SelectedIndex raises SelectionChanged, and so OnTabSelectionChanged, only
            // when the index actually changes. If it does not change, the tab wiring comes from
            // Resubscribe or InitializeContentManager instead.
            PouTabControl.SelectedIndex = MMS_Master.Pages.eDPM.Common.eDPMCommonModel.Instance.SelectedTab;
        }

        /// <summary>
        /// Mirrors the subscriptions made in Subscribe, one for one, for both the DPM and the
        /// Resizer paths.
        /// </summary>
        private void UnSubscribe()
        {
            foreach (eDPMChannel ch in SystemResources.Frame.EDPM[0].Channel)
            {
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.Mode).PropertyChanged -= OnBorderModePropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderColor.Hue).PropertyChanged -= OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderColor.Saturation).PropertyChanged -= OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderColor.Brightness).PropertyChanged -= OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthBottom).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthLeft).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthRight).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.WidthTop).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessBottom).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessLeft).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessRight).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.SoftnessTop).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderEdge.Opacity).PropertyChanged -= OnBorderOpacityPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Bias).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Continuity).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Hold).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Tension).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)ch.DPM.OutsideBorder.BorderPath.Type).PropertyChanged -= onPathControlPropertyChanged;

                ((INotifyPropertyChanged)ch.DPM.Freeze.State).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Glow.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Kurl.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Strobe.Enable).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.Defocus.VideoMode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.DropShadow.Enable).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.SplitsMirrors.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.OutputRecursive.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)ch.DPM.CornerPin.CornerPinOn).PropertyChanged -= OnEDPMEffectStateChanged;
                foreach (var light in ch.DPM.Lighting.Lights)
                {
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType).PropertyChanged -= OnEDPMEffectStateChanged;
                }
            }

            foreach (eDPMChannel rs in SystemResources.Frame.EDPM[0].Channel)
            {
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.Mode).PropertyChanged -= OnBorderModePropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderColor.Hue).PropertyChanged -= OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderColor.Saturation).PropertyChanged -= OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderColor.Brightness).PropertyChanged -= OnBorderColorPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthBottom).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthLeft).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthRight).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.WidthTop).PropertyChanged -= OnBorderWidthPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessBottom).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessLeft).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessRight).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.SoftnessTop).PropertyChanged -= OnBorderSoftnessPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderEdge.Opacity).PropertyChanged -= OnBorderOpacityPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Bias).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Continuity).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Hold).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Tension).PropertyChanged -= onPathControlPropertyChanged;
                ((INotifyPropertyChanged)rs.Resizer.OutsideBorder.BorderPath.Type).PropertyChanged -= onPathControlPropertyChanged;
            }
        }
        #endregion

        #region Event Handler
        #region Public Methods
        /// <summary>
        /// The sender must be a Selector. The handler returns silently when the selected item is
        /// not an eDPMTabViewModel or the content manager does not exist yet. It passes the
        /// manager's currentTab as the tab being left before asking the manager to show the new
        /// one.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selector = sender as Selector;
            var currentTab = selector.SelectedItem as eDPMTabViewModel;
            if (currentTab != null)
            {
                if (_POUTabContentManager != null)
                {
                    this.TabChangedHelper(_POUTabContentManager.currentTab, currentTab);
                    _POUTabContentManager.ShowAsynchronous(currentTab);
                }
            }
        }

        /// <summary>
        /// Either argument may be null. (tab, null) only detaches, (null, tab) only attaches, and a
        /// real switch does both. Attaching also queues three messages in a fixed order: tab
        /// changed, master key, then the effect update for the new tab's assigned list.
        /// </summary>
        private void TabChangedHelper(eDPMTabViewModel current, eDPMTabViewModel changedTo)
        {
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
            }

            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;

                var tabChangedMessage = _uiUpdateMessageFactory.CreateTabChangedMessage(this, changedTo.ContentType);
                UIUpdater.Instance.MessageQueue.Add(tabChangedMessage);
                var masterKeyMessage = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(masterKeyMessage);
                var effectUpdateMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(effectUpdateMessage);
            }
        }

        /// <summary>
        /// Runs for a change on any channel, selected or not. It rebuilds the effect update for the
        /// whole current selection instead of only the changed channel.
        /// </summary>
        private void OnEDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var effectUpdateMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(effectUpdateMessage);
            }
        }

        /// <summary>
        /// Responds to any property change on the selection manager, whatever the property name,
        /// and re-sends the current MasterKey.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, _POUTabContentManager.currentTab.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check currentTab before reading
        /// SelectedItems.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            var effectUpdateMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(effectUpdateMessage);
        }

        /// <summary>
        /// Queues a single path-control message built from the page alone. The changed sender is
        /// not used.
        /// </summary>
        private void onPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var uiUpdateMessge = _uiUpdateMessageFactory.CreatePathControlMessage(this);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessge);
            }
        }

        /// <summary>
        /// A mode change queues two messages: the border mode refresh, then an effect update for
        /// the selection.
        /// </summary>
        private void OnBorderModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateBorderModeMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
                var effectUpdateMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(effectUpdateMessage);
            }
        }

        /// <summary>
        /// The color, width, softness and opacity handlers queue their message without checking
        /// currentTab. None of their messages carries the selection.
        /// </summary>
        private void OnBorderColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateBorderColorMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnBorderWidthPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateBorderWidthMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }
        private void OnBorderSoftnessPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateBorderSoftnessMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }
        private void OnBorderOpacityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateBorderOpacityMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// The command parameter is expected to be an eDPMBaseModel, and its value is pushed to
        /// each selected model. With an empty selection nothing happens.
        /// </summary>
        private void OnExecuteFrButtonSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            var currentModel = e.Parameter as eDPMBaseModel;
            foreach (var model in this.SelectedItems)
            {
                currentModel.SetValue(model);
            }
        }

        /// <summary>
        /// Looks up the parameter ID for the feature in PathControlPIDDic, so every feature sent
        /// here needs an entry there. For other feature types the value stays null. The data type
        /// is always null, so OnParamValueSet is bypassed and SetPathControl writes directly.
        /// </summary>
        private void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            var currentModel = e.Parameter as eDPMPathControlModel;
            var currentPID = this.ViewModel.eDPMHelper.PathControlPIDDic[currentModel.Type];
            switch (currentModel.Type)
            {
                //PathHold is a more specific case
                case iDPMFrFeature.PathHold:
                    // A toggle: if the hold button is checked now, false is sent, and the reverse.
                    value = !currentModel.IsChecked;
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    // Each line-shape feature maps to its path type value through PathTypeDic.
                    value = this.ViewModel.eDPMHelper.PathTypeDic[currentModel.Type];
                    break;
                
            }
            SetPathControl(currentPID, value, null);
        }

        /// <summary>
        /// Any exception raised while building or queuing the message is logged and swallowed, so
        /// the UI event does not fail.
        /// </summary>
        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            try
            {
                var message = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Applies ClearAll to each selected model, in list order.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var model in this.SelectedItems)
            {
                model.ClearAll();
            }
        }

        /// <summary>
        /// Applies ClearXForm to each selected model.
        /// </summary>
        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var model in this.SelectedItems)
            {
                model.ClearXForm();
            }
        }

        /// <summary>
        /// MasterParam controls knob routing in OnAllKnobSetHandle. It also controls
        /// OnParamValueSet, where Curve sends values to path control instead of border properties.
        /// </summary>
        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            var baseModel = (e.Parameter as eDPMParamGroupBaseModel);
            this.ViewModel.MasterParam = baseModel.Type;
        }

        /// <summary>
        /// Sends the same PID and value to every selected model, together with the view model's
        /// helper that holds the path dictionaries.
        /// </summary>
        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (var model in SelectedItems)
            {
                model.SetPathControl(this.ViewModel.eDPMHelper, pid, value, dataType);
            }
        }

        #region Keypad and Knobs
        /// <summary>
        /// Records the clicked knob both as the keypad knob and as the master knob. The keypad
        /// opens only if the knob has a value and allows the keypad.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as CustomControls.MMS_Knob_Control;

            CustomControls.MMS_Knob_Control mms_knob = _currentKeypadKnob;
            // Becomes null when the knob's property is not a DeviceProperty. It travels through
            // the keypad Tag to the Enter and Trim handlers.
            Devices.CplParameters.DeviceProperty deviceProperty = mms_knob.KnobProperty as Devices.CplParameters.DeviceProperty;

            PageModel.MasterKnobControl = mms_knob;

            if ((null != mms_knob.KnobValue) && (mms_knob.KeypadShowIsEnable))
            {
                _keypad.Input = mms_knob.KnobValue;
                _keypad.HeaderMsg = mms_knob.Title.ToString();
                _keypad.Tag = deviceProperty;
                _keypad.Type = "eDPM";
                _keypad.KnobMax = mms_knob.KnobValueMax;
                _keypad.KnobMin = mms_knob.KnobValueMin;
                // While the dialog is open, knob changes are echoed into the keypad text. The
                // matching -= runs once ShowDialog returns.
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                // Blocks until the keypad closes. Enter, Cancel, Trim and stop-update all fire
                // inside this call.
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        /// <summary>
        /// A knob that allows the keypad and is not greyed sets its own parameter. Hardware knobs
        /// send incremental changes and on-screen knobs send complete ones. Other knobs act as
        /// masters and go through OnAllKnobSetHandle, always as incremental.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            CustomControls.MMS_Knob_Control knob = (CustomControls.MMS_Knob_Control)sender;

            if (knob.KnobProperty != null)
            {
                Devices.IProperty property = knob.KnobProperty;

                if (knob.KeypadShowIsEnable && !knob.GreyDisplayIsEnable)
                {
                    E_Cpl2SetType type = (knob.IsKnobHardware ? E_Cpl2SetType.EDPM_Incremental : E_Cpl2SetType.EDPM_Complete);
                    OnParamValueSet(property.PID, Value, type, null);
                }
                else
                {
                    OnAllKnobSetHandle(property.PID, knob.IsKnobHardware, knob.IsValueIncrease, Value,  E_Cpl2SetType.EDPM_Incremental);
                }
            }

            if (PageModel.MasterKnobControl != knob)
                PageModel.MasterKnobControl = knob;
        }

        /// <summary>
        /// Dispatches on MasterParam. For example, an on-screen increase with Opacity as master on
        /// the opacity PID sends Percent(1) as an incremental change to each selected channel.
        /// MasterParam values with no case here, and other PIDs under Opacity, do nothing.
        /// </summary>
        private void OnAllKnobSetHandle(E_PID pid, bool isKnobHardware, bool isValueIncrease, object value, E_Cpl2SetType type)
        {
            switch (this.ViewModel.MasterParam)
            {
                case ParamType.Opacity:
                    //For opacity: PID.EDPM_SrcOutBdrSft (Dec: 6462) is Softness Master
                    if (pid == E_PID.EDPM_SrcOutBdrSft)
                    {
                        SetSoftnessAllValue(isKnobHardware, isValueIncrease, value, ParamType.Softness, type);
                    }
                    //For opacity: PID.EDPM_SrcOutBdrWdth (Dec: 6459) is Width Master
                    else if (pid == E_PID.EDPM_SrcOutBdrWdth)
                    {
                        SetWidthAllValue(isKnobHardware, isValueIncrease, value, ParamType.Width, type);
                    }
                    else if (pid == E_PID.EDPM_SrcOutBdrOpac)
                    {
                        // PID.EDPM_SrcOutBdrOpac (Dec: 6461) is opacity Master
                        Percent percentValue = (Percent)value;
                        // For an on-screen knob the incoming value is replaced by a fixed step of
                        // one in the knob's direction.
                        if (!isKnobHardware)
                        {
                            percentValue = isValueIncrease ? new Percent(1f) : new Percent(-1f);
                        }
                        OnParamValueSet(pid, percentValue, type, null);
                    }
                    break;
                case ParamType.Softness:
                    SetSoftnessAllValue(isKnobHardware, isValueIncrease, value, ParamType.Softness, type);
                    break;
                case ParamType.Width:
                    SetWidthAllValue(isKnobHardware, isValueIncrease, value, ParamType.Width, type);
                    break;
            }
        }

        private void SetSoftnessAllValue(bool isKnobHardware, bool isIncreased, object value, ParamType paramType, E_Cpl2SetType type)
        {
            // Reads the list of softness PIDs from the border panel. A null list makes the call do
            // nothing.
            List<E_PID> pids = this.ViewModel.BorderPanel.Params[paramType].PIDList;
            if (pids != null)
            {
                // A non-null value is written to every PID in the list on every selected channel.
                // For example, two channels and a list of four PIDs give eight writes, each
                // setting SetType and then Property.
                if (value != null)                              //Override value
                {
                    Percent tempValue = (Percent)value;
                    if (!isKnobHardware)                        //GUI
                    {
                        // On-screen steps are fixed at plus or minus one percent, whatever value
                        // came in.
                        tempValue = isIncreased ? new Percent(1) : new Percent(-1);
                    }
                    foreach (eDPMBusCommonModel channel in this.SelectedItems)
                    {
                        foreach (E_PID pid in pids)
                        {
                            channel.OutsideBorder.State[pid].SetType = type;
                            channel.OutsideBorder.State[pid].Property = tempValue;
                        }
                    }
                }
                else                                            //Master reset to default.
                {
                    foreach (eDPMBusCommonModel channel in this.SelectedItems)
                    {
                        foreach (E_PID pid in pids)
                        {
                            // A null value resets each listed PID to its default, using the
                            // runtime type of that PID's state entry.
                            channel.OutsideBorder.State[pid].SetDefaultProperty((channel.OutsideBorder.State[pid]).GetType());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SetSoftnessAllValue, but the value is a Float. The step for on-screen knobs
        /// is a plain float of plus or minus one rather than a Percent.
        /// </summary>
        private void SetWidthAllValue(bool isKnobHardware, bool isIncreased, object value, ParamType paramType, E_Cpl2SetType type)
        {
            List<E_PID> pids = this.ViewModel.BorderPanel.Params[paramType].PIDList;
            if (pids != null)
            {
                if (value != null)                              //Override value
                {
                    // Unwraps the boxed Float first and then converts it to a float, so the value
                    // must be a Float.
                    float tempValue = (float)(Float)value;
                    if (!isKnobHardware)                        //GUI
                    {
                        tempValue = isIncreased ? 1 : -1;
                    }
                    foreach (eDPMBusCommonModel channel in this.SelectedItems)
                    {
                        foreach (E_PID pid in pids)
                        {
                            channel.OutsideBorder.State[pid].SetType = type;
                            channel.OutsideBorder.State[pid].Property = tempValue;
                        }
                    }
                }
                else                                            //Master reset to default.
                {
                    foreach (eDPMBusCommonModel channel in this.SelectedItems)
                    {
                        foreach (E_PID pid in pids)
                        {
                            channel.OutsideBorder.State[pid].SetDefaultProperty((channel.OutsideBorder.State[pid]).GetType());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A variant that always writes incremental Percent values. It has no null-value reset, and
        /// the cast runs before the on-screen step replaces the value.
        /// </summary>
        private void SetAllValue(bool isKnobHardware, bool isIncreased, object value, ParamType paramType)
        {
            Percent tempValue = (Percent)value;

            if (!isKnobHardware)
            {
                tempValue = isIncreased ? new Percent(1f) : new Percent(-1f);
            }

            List<E_PID> pids = this.ViewModel.BorderPanel.Params[paramType].PIDList;
            if (pids != null)
            {
                foreach (var channel in this.SelectedItems)
                {
                    foreach (var pid in pids)
                    {
                        channel.OutsideBorder.State[pid].SetType = E_Cpl2SetType.EDPM_Incremental;
                        channel.OutsideBorder.State[pid].Property = tempValue;
                    }
                }
            }
        }


        protected void OnKeypadTrim(object sender, object Value)
        {
            // The keypad is taken from the sender, so the field follows whichever keypad raised
            // the event.
            _keypad = (SWR_Num_Input)sender;

            Devices.CplParameters.DeviceProperty currentDeviceProperty = _keypad.Tag as Devices.CplParameters.DeviceProperty;

            // If echoing was paused by OnStopUpdateTextInput, it is switched back on so knob
            // changes show in the keypad again.
            if (_keypad.IsUpdateStopAwhile == true) _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;   //Reset keypad update
            // Nothing is sent when MMSMasterHelper.IsDot reports true for the value. Otherwise the
            // value goes out with the device property's own set type.
            if(!MMSMasterHelper.IsDot(Value))
                OnParamValueSet(currentDeviceProperty.PID, Value, currentDeviceProperty.SetType, null);
        }

        /// <summary>
        /// isknobChange is false when MMSMasterHelper.IsDot is true. Master or greyed knobs then
        /// pass a null value to OnAllKnobSetHandle, which triggers the reset-to-default path.
        /// Single-parameter knobs instead pass the keypad's DataType, which makes OnParamValueSet
        /// set the default.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
           _keypad = (SWR_Num_Input)sender;

           Devices.CplParameters.DeviceProperty currentDeviceProperty = _keypad.Tag as Devices.CplParameters.DeviceProperty;

           bool isknobChange = !MMSMasterHelper.IsDot(Value);

           if (!_currentKeypadKnob.KeypadShowIsEnable || _currentKeypadKnob.GreyDisplayIsEnable)
           {
               // Passing true for the hardware flag keeps the typed value as it is instead of
               // turning it into a plus or minus one step.
               OnAllKnobSetHandle(currentDeviceProperty.PID, true, false, isknobChange ? Value : null, E_Cpl2SetType.EDPM_Complete);
           }
           else
           {
               OnParamValueSet(currentDeviceProperty.PID, Value, E_Cpl2SetType.EDPM_Complete, isknobChange ? null : _keypad.DataType);
           }

           // Hides the keypad and clears the master knob, so no knob remains marked as the master
           // after an entry.
           _keypad.Visibility = Visibility.Collapsed;
           PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// A cancel sends nothing and only clears the master knob.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            // Pauses echoing of knob values into the keypad. OnKeypadTrim can turn it back on.
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            // Passes the knob's new value, as text, to the open keypad.
            _keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// When Curve is the master, the value goes to path control on each selected model.
        /// Otherwise each selected channel's OutsideBorder device gets the value with the given set
        /// type. A non-null dataType ignores the value and restores the default for that type.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            if (this.ViewModel.MasterParam == ParamType.Curve)
            {
                SetPathControl(pid, value, dataType);
            }
            else
            {
                foreach (eDPMBusCommonModel channel in this.SelectedItems)
                {
                    if(dataType == null)
                        CPLHelper.SetProperty(pid, channel.OutsideBorder.DID, value, type);
                    else
                        CPLHelper.SetDefaultProperty(dataType, pid, channel.OutsideBorder.DID);
                }
            }
        }

        #endregion
        #endregion
        #endregion
        #region Properties

        /// <summary>
        /// Returns the same instance as ViewModel. The setter casts, so assigning any other
        /// PageModelBase type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (eDPMBorder_ViewModel)value;
            }
        }

        public eDPMBorder_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }
        #endregion
    }
}
