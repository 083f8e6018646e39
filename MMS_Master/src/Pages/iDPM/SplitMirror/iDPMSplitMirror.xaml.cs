/*
 * A WPF page that edits split and mirror settings of the DPM effect for the keyers and backgrounds
 * of each mix effect, and shows their path controls and other effect states. Model property
 * changes never touch the UI directly: each handler asks the message factory for a UIUpdateMessage
 * and adds it to the UIUpdater queue. User input from commands, the five knobs and the shared
 * keypad dialog is written to every item in the current tab's assigned list through CPLHelper, or
 * to their path controls when the Curve parameter group is the master. Subscribe and UnSubscribe
 * add and remove the same handlers, so CleanUpResources and Resubscribe must alternate, or each
 * model change would be handled twice.
 */
using DPMLighting = Devices.DPM.DPMLighting;
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;

using System.Collections.Generic;
using Devices.CplParameters;
using LogNut;
using UIShared.UIUpdate;
using MMS_Master.CustomControls;
using System.Windows.Input;
using SharedEnums;
using Devices;
using MMS_Master.Pages.iDPM.Defocus;
using MMS_Master.Pages.iDPM.OutputRecursive;
using System.ComponentModel;
using MMS_Master.Pages.iDPM.Kurl;


namespace MMS_Master.Pages.iDPM.SplitMirror
{
    /// <summary>
    /// Interaction logic for iDPMSplitMirror.xaml
    /// </summary>
    public partial class iDPMSplitMirror : PageBase
    {
        /// <summary>
        /// Routed commands bound from the page markup; each is handled below by the matching
        /// OnExecute method for every item in SelectedItems.
        /// </summary>
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMSplitMirror));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMSplitMirror));
        public static RoutedCommand FrChkBoxSelect = new RoutedCommand("FrChkBoxSelect", typeof(iDPMSplitMirror));
        public static RoutedCommand ParameterGroupCmd = new RoutedCommand("ParameterGroupCmd", typeof(iDPMSplitMirror));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMSplitMirror));

        /// <summary>
        /// Builds the UIUpdateMessage objects that every change handler puts on the UIUpdater
        /// queue.
        /// </summary>
        private iDPMSplitMirrorUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMSplitMirrorUIUpdateMessageFactory();

        private iDPMSplitMirror_ViewModel _viewModel;
        /// <summary>
        /// Shows tab content inside MEResourcesGrid; its currentTab supplies the selection manager
        /// whose AssignedList and MasterKey drive every edit on this page.
        /// </summary>
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;
        /// <summary>
        /// One keypad dialog, created in the constructor and reused for every knob; its Tag holds
        /// the DeviceProperty of the knob that opened it.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Knob whose live value the open keypad mirrors through OnKeypadTextInputUpdated.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
#region Constructor
        public iDPMSplitMirror()
        {  
            this.DataContext = new iDPMSplitMirror_ViewModel();
            _viewModel = iDPMSplitMirror_ViewModel.Instance;
            // InitializeComponent must run before InitializeContentManager and Subscribe, because
            // both use MEResourcesGrid and PouTabControl from the markup.
            InitializeComponent();
            InitializeContentManager();
            // Subscribe runs after the content manager exists, so the SelectionChanged raised by
            // restoring the tab index can show that tab and hook its selection manager.
            Subscribe();
            // Knob slots 0 to 4 of the page model are filled with this page's five knobs in order.
            this.PageModel.KnobControls[0] = this.Knob1;
            this.PageModel.KnobControls[1] = this.Knob2;
            this.PageModel.KnobControls[2] = this.Knob3;
            this.PageModel.KnobControls[3] = this.Knob4;
            this.PageModel.KnobControls[4] = this.Knob5;
            _keypad = new SWR_Num_Input();
            _keypad.Enter += OnKeypadEnter;
            _keypad.Cancel += OnKeypadCancel;
            _keypad.Trim += OnKeypadTrim;
            _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            // With the main window as owner, the ShowDialog call in OnExecuteKnobValueEnter is
            // modal over it.
            _keypad.Owner = Application.Current.MainWindow;
        }
#endregion

#region Instance Initialization Methods
        /// <summary>
        /// Registers a single content, iDPM_ME under IDPMKeyer, then calls the tab selection
        /// handler by hand so the tab already selected is shown and its selection manager hooked;
        /// the null event args are not read there.
        /// </summary>
        public void InitializeContentManager()
        {

            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(this.MEResourcesGrid.Children);
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new Pages.iDPM.Common.iDPM_ME());
            OnTabSelectionChanged(this.PouTabControl, null);
        }
#endregion

#region Instance Helper Methods
        /// <summary>
        ///  List of selected items for the given tab.
        /// </summary>
        private List<iDPMMECommonModel> SelectedItems
        {
            get
            {
                // Throws if no tab is current; the model change handlers check currentTab before
                // reading this, and the command handlers rely on a tab being shown.
                return _POUTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }
#endregion

#region Subscription Methods
        /// <summary>
        /// Clean Up Subscriptions in preparation for a hidden window.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Stores the tab index in the shared iDPMCommonModel so that Subscribe selects the
                // same tab when the page is shown again.
                iDPMCommonModel.Instance.SelectedTab = this.PouTabControl.SelectedIndex;
                // Passing null as the new tab only detaches this page from the current selection
                // manager, with no messages queued.
                TabChangedHelper(_POUTabContentManager.currentTab, null);
                base.UnsubscribeToSystemModel();
                UnSubscribe();
                ResetiDPMSplitsMirrorsStates();
                ResetKeyerState();
                ResetPartitionStates();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Re-Subscribe to changes in the Model after a hidden window becomes Visible
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Passing null as the old tab only attaches to the current selection manager and
                // queues master key and assigned list messages, refreshing the page after it was
                // hidden.
                TabChangedHelper(null, _POUTabContentManager.currentTab);
                Subscribe();
                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
       }

        private void Subscribe()
        {
            // Restores the index saved by CleanUpResources; a change of selection raises
            // OnTabSelectionChanged.
            this.PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
            base.SubscribeToSystemModel();
            ViewModel.Resubscribe();    
            // Walks every mix effect, adding handlers to each keyer's and background's DPM
            // properties.
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                // This is a break, not a continue, so unless EnableBMESub is set, the first ME
                // whose DID is past ME_BK2 and every ME after it are skipped.
                if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > (E_DID.ME_BK2))
                {
                    break;
                }
                // Counts keyers within this ME for the Enable8KeyerSub limit.
                int i = 0;
                foreach (KeyerBase keyer in me.Keyers)
                {
                    // The check runs before i is incremented, so the keyer at index
                    // (int)KeyerIDType.KEYER6 is still subscribed and only the keyers after it are
                    // skipped.
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && i > (int)KeyerIDType.KEYER6)
                    {
                        break;
                    }
                    i++;

                    // Split and mirror mode, the four edge features and double image all go to
                    // onSplitFrFeaturePropertyChanged, which refreshes both the split display and
                    // the assigned list effects.
                    keyer.DPM.SplitsMirrors.Mode.PropertyChanged += onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Top.PropertyChanged += onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Right.PropertyChanged += onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Left.PropertyChanged += onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Bottom.PropertyChanged += onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.DoubleImage.PropertyChanged += onSplitFrFeaturePropertyChanged;
                    // Axis and separation values go to onSplitsParameterPropertyChanged, which
                    // refreshes the parameter group.
                    keyer.DPM.SplitsMirrors.HorAxis.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.VerAxis.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.HorSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.VertSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.AllSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.TopSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.BottomSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.LeftSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.RightSeparation.PropertyChanged += onSplitsParameterPropertyChanged;                    

                    // The five path controls of the split mirror path go to
                    // onPathControlPropertyChanged.
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Bias.PropertyChanged += onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Continuity.PropertyChanged += onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Tension.PropertyChanged += onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Hold.PropertyChanged += onPathControlPropertyChanged; 
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Type.PropertyChanged += onPathControlPropertyChanged;

                    // On/off or mode states of the other DPM effects only refresh the effect
                    // display of the assigned list.
                    keyer.DPM.Freeze.State.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Glow.Mode.PropertyChanged += OnIDPMEffectStateChanged;              
                    keyer.DPM.Kurl.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Strobe.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Defocus.VideoMode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.DropShadow.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.OutsideBorder.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.OutputRecursive.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.CornerPin.CornerPinOn.PropertyChanged += OnIDPMEffectStateChanged;

                    // Each light's type is watched as well, one handler per light.
                    foreach (DPMLighting.DPMLight light in keyer.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged += OnIDPMEffectStateChanged;
                    }
                }

                foreach (var bkgd in me.Bkgds)
                {
                    // Backgrounds without a DPM are skipped, while keyers are used without a null
                    // check.
                    if (bkgd.DPM != null)
                    {
                        bkgd.DPM.SplitsMirrors.Mode.PropertyChanged += onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Top.PropertyChanged += onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Right.PropertyChanged += onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Left.PropertyChanged += onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Bottom.PropertyChanged += onSplitFrFeaturePropertyChanged;          
                        bkgd.DPM.SplitsMirrors.DoubleImage.PropertyChanged += onSplitFrFeaturePropertyChanged;

                        bkgd.DPM.SplitsMirrors.HorAxis.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.VerAxis.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.HorSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.VertSeparation.PropertyChanged += onSplitsParameterPropertyChanged;                      
                        bkgd.DPM.SplitsMirrors.AllSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.TopSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.BottomSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.LeftSeparation.PropertyChanged += onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.RightSeparation.PropertyChanged += onSplitsParameterPropertyChanged;

                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Bias.PropertyChanged += onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Continuity.PropertyChanged += onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Tension.PropertyChanged += onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Hold.PropertyChanged += onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Type.PropertyChanged += onPathControlPropertyChanged;

                        bkgd.DPM.Freeze.State.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.Glow.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.Kurl.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.Strobe.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.Defocus.VideoMode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.DropShadow.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.OutsideBorder.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.OutputRecursive.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.CornerPin.CornerPinOn.PropertyChanged += OnIDPMEffectStateChanged;

                        foreach (DPMLighting.DPMLight light in bkgd.DPM.Lighting.Lights)
                        {
                            light.Light.LightControls.LightType.PropertyChanged += OnIDPMEffectStateChanged;
                        }
                    }
                    
                }
            }
        }
 
        /// <summary>
        /// Removes exactly the handlers that Subscribe added. The ME and keyer limits are read
        /// again here, so EnableBMESub and Enable8KeyerSub must hold the values they had when
        /// Subscribe ran, or some handlers stay attached.
        /// </summary>
        private void UnSubscribe()
        {
            // Releases the view model's own subscriptions, the counterpart of
            // ViewModel.Resubscribe in Subscribe.
            ViewModel.CleanUp();
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > (E_DID.ME_BK2))
                {
                    break;
                }
                int i = 0;
                foreach (KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && i > (int)KeyerIDType.KEYER6)
                    {
                        break;
                    }
                    i++;

                    keyer.DPM.SplitsMirrors.Mode.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Top.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Right.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Left.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.Bottom.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                    keyer.DPM.SplitsMirrors.DoubleImage.PropertyChanged -= onSplitFrFeaturePropertyChanged;

                    keyer.DPM.SplitsMirrors.HorAxis.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.VerAxis.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.HorSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.VertSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.AllSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.TopSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.BottomSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.LeftSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                    keyer.DPM.SplitsMirrors.RightSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;

                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Bias.PropertyChanged -= onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Continuity.PropertyChanged -= onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Tension.PropertyChanged -= onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Hold.PropertyChanged -= onPathControlPropertyChanged;
                    keyer.DPM.SplitMirrorsPath.Path.PathControls.Type.PropertyChanged -= onPathControlPropertyChanged;

                    keyer.DPM.Freeze.State.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Glow.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Kurl.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Strobe.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Defocus.VideoMode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.DropShadow.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.OutsideBorder.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.OutputRecursive.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.CornerPin.CornerPinOn.PropertyChanged -= OnIDPMEffectStateChanged;

                    foreach (DPMLighting.DPMLight light in keyer.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged -= OnIDPMEffectStateChanged;
                    }
                }

                foreach (var bkgd in me.Bkgds)
                {
                    if (bkgd.DPM != null)
                    {
                        bkgd.DPM.SplitsMirrors.Mode.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Top.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Right.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Left.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.Bottom.PropertyChanged -= onSplitFrFeaturePropertyChanged;
                        bkgd.DPM.SplitsMirrors.DoubleImage.PropertyChanged -= onSplitFrFeaturePropertyChanged;

                        bkgd.DPM.SplitsMirrors.HorAxis.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.VerAxis.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.HorSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.VertSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;                       
                        bkgd.DPM.SplitsMirrors.AllSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.TopSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.BottomSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.LeftSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;
                        bkgd.DPM.SplitsMirrors.RightSeparation.PropertyChanged -= onSplitsParameterPropertyChanged;

                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Bias.PropertyChanged -= onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Continuity.PropertyChanged -= onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Tension.PropertyChanged -= onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Hold.PropertyChanged -= onPathControlPropertyChanged;
                        bkgd.DPM.SplitMirrorsPath.Path.PathControls.Type.PropertyChanged -= onPathControlPropertyChanged;

                        bkgd.DPM.Freeze.State.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.Glow.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.Kurl.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.Strobe.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.Defocus.VideoMode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.DropShadow.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.OutsideBorder.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.OutputRecursive.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.CornerPin.CornerPinOn.PropertyChanged -= OnIDPMEffectStateChanged;

                        foreach (DPMLighting.DPMLight light in bkgd.DPM.Lighting.Lights)
                        {
                            light.Light.LightControls.LightType.PropertyChanged -= OnIDPMEffectStateChanged;
                        }
                    }
                }
            }
        }
#endregion

#region Event Handlers
#region Change State Event Handlers
        private void onPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // No message is queued until a tab is current, since the factory messages and
            // SelectedItems depend on it.
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreatePathControlMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void onSplitFrFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                // A feature change queues two messages: one for the split display and one for the
                // effect state of the assigned items.
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateSplitsFrMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
                UIUpdateMessage message1 = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(message1);
            }
            
        }

        private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message1 = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(message1);
            }
        }

        private void onSplitsParameterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateSplitsParameterGroupMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Ignores a sender whose selected item is not an iDPMTabViewModel, and any call made
        /// before the content manager exists, such as during InitializeComponent.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector tabcontrol = sender as Selector;
            iDPMTabViewModel selectedTab = tabcontrol.SelectedItem as iDPMTabViewModel;
            if (selectedTab != null)
            {
                if (_POUTabContentManager != null)
                {
                    // Handlers move from the old tab to the new one before ShowAsynchronous, while
                    // currentTab still refers to the old tab.
                    TabChangedHelper(_POUTabContentManager.currentTab, selectedTab);
                    _POUTabContentManager.ShowAsynchronous(selectedTab);
                }
            }
        }

        /// <summary>
        /// Moves the selection manager handlers from one tab to another; either argument may be
        /// null, so (tab, null) only detaches and (null, tab) only attaches. Attaching also queues
        /// master key and assigned list messages so the page shows the new tab's state at once.
        /// </summary>
        private void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
        {
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= this.OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= this.OnAssignedListChanged;
            }
            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += this.OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += this.OnAssignedListChanged;
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(message);
                UIUpdateMessage message1 = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(message1);
            }
        }

        /// <summary>
        /// Attached only to the current tab's selection manager, so it reads the master key from
        /// currentTab instead of from the sender.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, 
                _POUTabContentManager.currentTab.selectionManager.MasterKey);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Runs when the current tab's assigned list changes and queues an effect update for the
        /// new list.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }        
        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }
#endregion

#region Command Event Handlers
        /// <summary>
        /// Clears every item in the current tab's assigned list; an empty list does nothing.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var item in SelectedItems)
            {
                item.ClearAll();
            }
           
        }
        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var item in SelectedItems)
            {
                item.ClearXForm();
            }
            
        }
        /// <summary>
        /// The parameter must be an iDPMPathControlModel; its Type picks the PID from
        /// PathControlPIDDic and decides the value sent to every assigned item.
        /// </summary>
        protected void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            iDPMPathControlModel item = (e.Parameter as iDPMPathControlModel);
            E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[item.Type];
            switch (item.Type)
            {
                // Hold toggles: an item shown as checked sends false, an unchecked one sends true.
                case iDPMFrFeature.PathHold:
                    value = !item.IsChecked;
                    break;
                // The three path shapes send the value that PathTypeDic maps to the chosen type;
                // any other type leaves the value null.
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.iDPMHelper.PathTypeDic[item.Type];
                    break;
            }
            // A null data type makes each item set the value rather than a default.
            SetPathControl(pid, value, null);
            
        }

        /// <summary>
        /// The parameter must be an iDPMChkBoxModel; it writes its own value onto every assigned
        /// item.
        /// </summary>
        private void OnExecuteFrChkBoxCmd(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMChkBoxModel param = e.Parameter as iDPMChkBoxModel;

            foreach (var item in SelectedItems)
            {
                param.SetValue(item);
            }

        }
        /// <summary>
        /// The master parameter decides where OnParamValueSet writes: Curve sends knob and keypad
        /// values to the path controls, any other group to the item properties.
        /// </summary>
        private void OnExecuteParameterGroupCmd(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMParameterBaseModel curParam  = e.Parameter as iDPMParameterBaseModel;
            ViewModel.MasterParam = curParam.Type;
        }

        /// <summary>
        /// A mouse action on a knob makes it the master knob and, only when it has a value and
        /// keypad entry is enabled, opens the keypad with its value, title, limits and property.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement mySender = (FrameworkElement)sender;
            MMS_Knob_Control knob = sender as MMS_Knob_Control;
            DeviceProperty property = knob.KnobProperty as DeviceProperty;
            PageModel.MasterKnobControl = knob;
            if (knob.KnobValue != null && knob.KeypadShowIsEnable)
            {
                _keypad.Input = knob.KnobValue;
                _keypad.HeaderMsg = knob.Title.ToString();
                _keypad.Tag = property;
                _keypad.KnobMax = knob.KnobValueMax;
                _keypad.KnobMin = knob.KnobValueMin;
                // The keypad text follows this knob while the dialog is open. The handler is
                // removed by OnStopUpdateTextInput or the close, and each opening adds it again.
                _currentKeypadKnob.KnobValueChanged += this.OnKeypadTextInputUpdated;
                // ShowDialog blocks until the keypad closes, so the handler below is removed only
                // after Enter or Cancel.
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= this.OnKeypadTextInputUpdated;
            }

        }

        /// <summary>
        /// A knob turn sends the value as a HARDWARE set for a hardware knob and SOFTWARE
        /// otherwise, and makes that knob the master if it is not already.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;

            // A knob with no property sends nothing but can still become the master.
            if (knob.KnobProperty != null)
            {
                IProperty property = knob.KnobProperty as IProperty;
                E_Cpl2SetType settype = (knob.IsKnobHardware) ? E_Cpl2SetType.HARDWARE : E_Cpl2SetType.SOFTWARE;
                OnParamValueSet(property.PID, Value, settype, null);
            }

            if (PageModel.MasterKnobControl != knob)
                PageModel.MasterKnobControl = knob;
        }
    #endregion

        #region keypad processing
        /// <summary>
        /// Trim sends the current keypad value while the dialog stays open, using the property's
        /// own set type.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            this._keypad = (SWR_Num_Input)sender;
            DeviceProperty property = _keypad.Tag as DeviceProperty;
            // When the keypad has paused live updates, the knob-following handler that
            // OnStopUpdateTextInput removed is added again.
            if (this._keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }
            // Values for which MMSMasterHelper.IsDot is true are not sent on trim.
            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(property.PID, Value, property.SetType, null);
            }
    }

        private void OnKeypadEnter(object sender, object Value)
        {
            this._keypad = (SWR_Num_Input)sender;
            DeviceProperty property = _keypad.Tag as DeviceProperty;
            // For a value where IsDot is true, the keypad's DataType is passed on, so
            // OnParamValueSet calls SetDefaultProperty and the typed value is not used; any other
            // value is set as SOFTWARE.
            if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(property.PID, Value, E_Cpl2SetType.SOFTWARE, _keypad.DataType);
            }
            else
            {
                OnParamValueSet(property.PID, Value, E_Cpl2SetType.SOFTWARE, null);
            }
            // Hides the keypad and clears the master knob, so the next knob action starts fresh.
            _keypad.Visibility = Visibility.Hidden;
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Stops the keypad from following the knob; OnKeypadTrim adds the handler again when
        /// IsUpdateStopAwhile is set.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            _currentKeypadKnob.KnobValueChanged -= this.OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            //Monitor current Knob value
            _keypad.UpdateTextInput(Value.ToString());
        } 

        #endregion 

        #endregion

        #region Helper Methods
        /// <summary>
        /// Sets a value on the selected items, or on their path controls when the curve group is active.
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <param name="dataType"></param>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            // With the Curve group as master, the value and data type go to the path controls
            // instead of the item properties.
            if (ViewModel.MasterParam == ParamType.Curve)
            {
                SetPathControl(pid, value, dataType);
            }
            else
            {
                foreach (var item in SelectedItems)
                {
                    // A null data type sets the value with the given set type; otherwise each
                    // item's property is reset with SetDefaultProperty, ignoring value and type.
                    if (dataType == null)
                    {                 
                        CPLHelper.SetProperty(pid, item.DID, value, type);
                    }
                    else
                    {
                        CPLHelper.SetDefaultProperty(dataType, pid, item.DID);
                    }
                }
            }
        }

        /// <summary>
        /// Each assigned item applies the path control change itself through the view model's
        /// iDPMHelper; an empty list sends nothing.
        /// </summary>
        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (var item in SelectedItems)
            {
                item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }          
        }
        #endregion


        /// <summary>
        /// Exposes the same view model as ViewModel to the PageBase code; the setter casts, so any
        /// other PageModelBase type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (iDPMSplitMirror_ViewModel)value;
            }
        }


        /// <summary>
        /// Typed access to the page's view model, used for MasterParam, iDPMHelper and subscription
        /// calls.
        /// </summary>
        public iDPMSplitMirror_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

    }

}
