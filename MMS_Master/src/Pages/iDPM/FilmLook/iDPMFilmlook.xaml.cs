/*
 * Drives a WPF page that edits DPM film-look and resizer settings for the keyers and backgrounds
 * of each mix/effect bank. It hooks PropertyChanged on many device parameters and answers each
 * change by queuing a message on UIUpdater, so the page refreshes through the factory's messages
 * instead of touching controls here. Commands, knob turns and keypad entries are applied to every
 * item in the current tab's assigned list, either through the item's own methods or through
 * CPLHelper. Subscribe runs from the constructor and from Resubscribe, and CleanUpResources saves
 * the tab index and detaches the same handlers, so the two must stay paired.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using LogNut;
using SharedEnums;
using Devices;
using Devices.CplParameters;
using CplClient;
using MMS_Master.CustomControls;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.FilmLook
{
    /// <summary>
    /// Interaction logic for iDPMFilmlook.xaml
    /// </summary>
    public partial class iDPMFilmlook : PageBase
    {
        /// <summary>
        /// Static routed commands owned by this page type and shared by every instance; the
        /// Executed handlers further down read e.Parameter as the model describing the change to
        /// apply.
        /// </summary>
        public static RoutedCommand InterpolationFr = new RoutedCommand("InterpolationFr", typeof(iDPMFilmlook));
        public static RoutedCommand InputStrobeFr = new RoutedCommand("InputStrobeFr", typeof(iDPMFilmlook));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(iDPMFilmlook));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMFilmlook));
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMFilmlook));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMFilmlook));

        #region Fields
        /// <summary>
        /// The single view model behind both PageModel and ViewModel; it is taken from
        /// iDPMFilmLook_ViewModel.Instance in the constructor and can be replaced through the
        /// PageModel setter.
        /// </summary>
        private iDPMFilmLook_ViewModel _viewModel;
        /// <summary>
        /// Holds the tab contents shown in MEResourcesGrid; its currentTab's selection manager
        /// supplies SelectedItems and the master key, and the device handlers return early while
        /// currentTab is null.
        /// </summary>
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;
        /// <summary>
        /// One keypad window reused for every knob; OnKeypadEnter and OnKeypadTrim reassign this
        /// field from their sender.
        /// </summary>
        private SWR_Num_Input _keypad;
        private MMS_Knob_Control _currentKeypadKnob; // knob control keypad is being used with
        /// <summary>
        /// Builds every UIUpdateMessage this page puts on the UIUpdater queue.
        /// </summary>
        private iDPMFilmLookUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMFilmLookUIUpdateMessageFactory();
        #endregion End of Fields

        #region Constructors
        public iDPMFilmlook()
        {
            DataContext = new iDPMFilmLook_ViewModel();
            _viewModel = iDPMFilmLook_ViewModel.Instance;

            // InitializeComponent must create PouTabControl and MEResourcesGrid before
            // InitializeContentManager uses them, and Subscribe in turn needs the content
            // manager's currentTab, so these three calls keep this order.
            InitializeComponent();

            InitializeContentManager();
            Subscribe();

            // Initialize Knobs
            PageModel.KnobControls[0] = CurveKnob1;
            PageModel.KnobControls[1] = CurveKnob2;
            PageModel.KnobControls[2] = CurveKnob3;
            PageModel.KnobControls[3] = Knob1;
            PageModel.KnobControls[4] = Knob2;

            // Initialize the keypad
            _keypad = new SWR_Num_Input();
            // Enter, Cancel, Trim and StopUpdateTextInput drive the keypad flow handled below;
            // owning the keypad by the main window keeps its dialog tied to that window.
            _keypad.Enter += OnKeypadEnter;
            _keypad.Cancel += OnKeypadCancel;
            _keypad.Trim += OnKeypadTrim;
            _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            _keypad.Owner = Application.Current.MainWindow;
        }
        #endregion End of Constructors

        #region PageBase Implementations
        /// <summary>
        /// This function should be called when a page context is closed and the page is going to become
        /// invisible.  Always remember to call the base function.  This function is good for any page-level
        /// clean ups that are necessary.  It doesn't clear memory, because that should be handled by the underlying
        /// common data model classes.
        /// </summary>
        public override void CleanUpResources()
        {
            // Any exception is logged and swallowed, so the steps after the failing one are
            // skipped without the caller knowing.
            try
            {
                // Stores the selected tab in the shared iDPMCommonModel so Subscribe and
                // InitializeContentManager reopen the same tab on the next visit.
                iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                // Passing null as the new tab only detaches the selection-manager handlers from
                // the current tab; no messages are queued.
                TabChangedHelper(_POUTabContentManager.currentTab, null);
                UnsubscribeToSystemModel();
                Unsubscribe();

                // View model cleanup and the state resets run only after all device handlers are
                // detached.
                ViewModel.CleanUp();

                ResetiDPMFilmLookStates();
                ResetKeyerState();
                ResetPartitionStates();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private System.Collections.Generic.List<iDPMMECommonModel> SelectedItems
        {
            get
            {
                // Read live on every use, so each command acts on whatever the current tab has
                // assigned at that moment, and switching tabs switches the target list.
                return _POUTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }

        /// <summary>
        /// This function should be called when the page is being revisited after being made invisible.  It will typically use
        /// information in the mixer model to get itself back up to date.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Subscribe runs before the base call; if it throws, base.Resubscribe is skipped
                // and only the log records it.
                Subscribe();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void Subscribe()
        {
            PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab; // If it is re_visit, ignore property changed event
            // Null as the old tab only attaches handlers to the restored tab and queues its tab,
            // master key and effect messages.
            TabChangedHelper(null, _POUTabContentManager.currentTab);
            SubscribeToSystemModel();
            ViewModel.Resubscribe();

            // Subscribe event handlers
            SystemResources.Frame.SystemConfig.FrameVideoMode.PropertyChanged += OnStrobePropertyChanged;
            // When EnableBMESub is off, the loop stops at the first ME whose DID exceeds the fixed
            // limit, so that ME and every one after it get no handlers.
            foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (int)me.DID > 33554436)
                    break;

                // With Enable8KeyerSub off, the count starts at zero and the loop breaks once it
                // passes 5, so at most six keyers are hooked: after the sixth keyer the count is 6
                // and the seventh stops the loop.
                Int32 iKeyerCount = 0;
                foreach (Devices.KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && iKeyerCount > 5)
                        break;

                    iKeyerCount++;
                    #region DPM
                    // Blur path controls feed OnPathControlPropertyChanged, strobe and freeze
                    // fields feed OnStrobePropertyChanged, interpolation fields feed
                    // OnInterpolationFieldChanged, and effect on/off fields feed
                    // OnIDPMEffectStateChanged.
                    keyer.DPM.BlurPath.Path.PathControls.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Type.PropertyChanged += OnPathControlPropertyChanged;

                    keyer.DPM.Strobe.FreezeOnPercent.PropertyChanged += OnStrobePropertyChanged;
                    keyer.DPM.Strobe.CycleTime.PropertyChanged += OnStrobePropertyChanged;
                    keyer.DPM.Strobe.Enable.PropertyChanged += OnStrobePropertyChanged;
                    keyer.DPM.Freeze.State.PropertyChanged += OnStrobePropertyChanged;

                    keyer.DPM.Interpolation.VideoMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.DPM.Interpolation.KeyMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.DPM.Interpolation.VideoMode.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.DPM.Interpolation.KeyMode.PropertyChanged += OnInterpolationFieldChanged;

                    keyer.DPM.Glow.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Kurl.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Defocus.VideoMode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.DropShadow.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.OutsideBorder.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.SplitsMirrors.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.OutputRecursive.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.CornerPin.CornerPinOn.PropertyChanged += OnIDPMEffectStateChanged;

                    // Every light in the DPM lighting list is hooked so a light-type change
                    // refreshes the effect indicators like the other effects.
                    foreach (Devices.DPM.DPMLighting.DPMLight light in keyer.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged += OnIDPMEffectStateChanged;
                    }
                    #endregion
                }

                // The counter is reset so the resizer pass hooks the same keyers the DPM pass did.
                iKeyerCount = 0;
                foreach (Devices.KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && iKeyerCount > 5)
                        break;

                    iKeyerCount++;
                    #region Resizer
                    keyer.Resizer.Interpolation.VideoMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.KeyMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.VideoMode.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.KeyMode.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.ResizerKeyMode.PropertyChanged += OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.ResizerKeyMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                    #endregion
                }

                foreach (Devices.IBkgd bkgd in me.Bkgds)
                {
                        // A background without a DPM is skipped entirely, including its resizer
                        // interpolation fields.
                        if (bkgd.DPM == null)
                            continue;

                        #region DPM
                        bkgd.DPM.BlurPath.Path.PathControls.Bias.PropertyChanged += OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Tension.PropertyChanged += OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Hold.PropertyChanged += OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Type.PropertyChanged += OnPathControlPropertyChanged;

                        bkgd.DPM.Strobe.FreezeOnPercent.PropertyChanged += OnStrobePropertyChanged;
                        bkgd.DPM.Strobe.CycleTime.PropertyChanged += OnStrobePropertyChanged;
                        bkgd.DPM.Strobe.Enable.PropertyChanged += OnStrobePropertyChanged;
                        bkgd.DPM.Freeze.State.PropertyChanged += OnStrobePropertyChanged;

                        bkgd.DPM.Interpolation.VideoMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.DPM.Interpolation.KeyMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.DPM.Interpolation.VideoMode.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.DPM.Interpolation.KeyMode.PropertyChanged += OnInterpolationFieldChanged;

                        #region Resizer
                        bkgd.Resizer.Interpolation.VideoMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.KeyMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.VideoMode.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.KeyMode.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.ResizerKeyMode.PropertyChanged += OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.ResizerKeyMotionThreshold.PropertyChanged += OnInterpolationFieldChanged;
                        #endregion

                        bkgd.DPM.Glow.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.Kurl.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.Defocus.VideoMode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.DropShadow.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.OutsideBorder.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.SplitsMirrors.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.OutputRecursive.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                        bkgd.DPM.CornerPin.CornerPinOn.PropertyChanged += OnIDPMEffectStateChanged;
                            
                        foreach (Devices.DPM.DPMLighting.DPMLight light in bkgd.DPM.Lighting.Lights)
                        {
                            light.Light.LightControls.LightType.PropertyChanged += OnIDPMEffectStateChanged;
                        }
                    }
                    #endregion
            }
        }

        /// <summary>
        /// Detaches the handlers Subscribe attaches, with the same ME and keyer limits; the gating
        /// and the field list here must match Subscribe, or handlers left on device properties keep
        /// queuing messages after cleanup.
        /// </summary>
        private void Unsubscribe()
        {
            SystemResources.Frame.SystemConfig.FrameVideoMode.PropertyChanged -= OnStrobePropertyChanged;
            foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub &&
                    (int)me.DID > 33554436)
                    break;

                // Same six-keyer limit as in Subscribe, reset again before the resizer pass below.
                int iKeyerCount = 0;
                foreach (Devices.KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && iKeyerCount > 5)
                        break;

                    iKeyerCount++;
                    #region DPM
                    keyer.DPM.Strobe.FreezeOnPercent.PropertyChanged -= OnStrobePropertyChanged;
                    keyer.DPM.Strobe.CycleTime.PropertyChanged -= OnStrobePropertyChanged;
                    keyer.DPM.Strobe.Enable.PropertyChanged -= OnStrobePropertyChanged;
                    keyer.DPM.Freeze.State.PropertyChanged -= OnStrobePropertyChanged;

                    keyer.DPM.Interpolation.VideoMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.DPM.Interpolation.KeyMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.DPM.Interpolation.VideoMode.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.DPM.Interpolation.KeyMode.PropertyChanged -= OnInterpolationFieldChanged;

                    keyer.DPM.BlurPath.Path.PathControls.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.BlurPath.Path.PathControls.Type.PropertyChanged -= OnPathControlPropertyChanged;

                    keyer.DPM.Glow.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Kurl.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Defocus.VideoMode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.DropShadow.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.OutsideBorder.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.SplitsMirrors.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.OutputRecursive.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.CornerPin.CornerPinOn.PropertyChanged -= OnIDPMEffectStateChanged;

                    foreach (Devices.DPM.DPMLighting.DPMLight light in keyer.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged -= OnIDPMEffectStateChanged;
                    }
                    #endregion
                }

                iKeyerCount = 0;
                foreach (Devices.KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && iKeyerCount > 5)
                        break;

                    iKeyerCount++;
                    #region Resizer
                    keyer.Resizer.Interpolation.VideoMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.KeyMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.VideoMode.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.KeyMode.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.ResizerKeyMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                    keyer.Resizer.Interpolation.ResizerKeyMode.PropertyChanged -= OnInterpolationFieldChanged;
                    #endregion
                }

                foreach (Devices.IBkgd bkgd in me.Bkgds)
                {
                        // Backgrounds without a DPM were never hooked in Subscribe, so they are
                        // skipped here too.
                        if (bkgd.DPM == null)
                            continue;
                        #region DPM
                        bkgd.DPM.Strobe.FreezeOnPercent.PropertyChanged -= OnStrobePropertyChanged;
                        bkgd.DPM.Strobe.CycleTime.PropertyChanged -= OnStrobePropertyChanged;
                        bkgd.DPM.Strobe.Enable.PropertyChanged -= OnStrobePropertyChanged;
                        bkgd.DPM.Freeze.State.PropertyChanged -= OnStrobePropertyChanged;

                        bkgd.DPM.Interpolation.VideoMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.DPM.Interpolation.KeyMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.DPM.Interpolation.VideoMode.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.DPM.Interpolation.KeyMode.PropertyChanged -= OnInterpolationFieldChanged;

                        #region Resizer
                        bkgd.Resizer.Interpolation.VideoMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.KeyMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.VideoMode.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.KeyMode.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.ResizerKeyMotionThreshold.PropertyChanged -= OnInterpolationFieldChanged;
                        bkgd.Resizer.Interpolation.ResizerKeyMode.PropertyChanged -= OnInterpolationFieldChanged;
                        #endregion
                        bkgd.DPM.BlurPath.Path.PathControls.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                        bkgd.DPM.BlurPath.Path.PathControls.Type.PropertyChanged -= OnPathControlPropertyChanged;

                        bkgd.DPM.Glow.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.Kurl.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.Defocus.VideoMode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.DropShadow.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.OutsideBorder.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.SplitsMirrors.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.OutputRecursive.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                        bkgd.DPM.CornerPin.CornerPinOn.PropertyChanged -= OnIDPMEffectStateChanged;

                        foreach (Devices.DPM.DPMLighting.DPMLight light in bkgd.DPM.Lighting.Lights)
                        {
                            light.Light.LightControls.LightType.PropertyChanged -= OnIDPMEffectStateChanged;
                        }
                        #endregion
                }
            }
        }
        #endregion End of PageBase Implementations

        #region Button Handlers
        // For Interpolation frame only
        private void OnExecuteInterpolationFrCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter is the button's model, which writes its own value into each selected
            // item.
            iDPMInterFrButtonModel model = e.Parameter as iDPMInterFrButtonModel;
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                model.SetValue(item);
            }
        }

        // For Input/Strobe Frame only
        private void OnExecuteInputStrobeFrCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // The checkbox model applies its state to each selected item through Set.
            iDPMFilmChkBoxModel model = e.Parameter as iDPMFilmChkBoxModel;
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                model.Set(item);
            }
        }

        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // Records the chosen parameter group as MasterParam; OnParamValueSet later checks
            // whether its type is Curve to decide how knob and keypad values are sent.
            ViewModel.MasterParam = e.Parameter as FilmParamGroupBaseModel;
        }

        protected void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            Object value = null;
            iDPMPathControlModel model = e.Parameter as iDPMPathControlModel;
            // The PID is looked up by the model's path feature before the switch picks the value.
            E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[model.Type];

            // Hold sends a toggled bool, the three path shapes send the helper's PathTypeDic
            // value, and any other feature leaves value null.
            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    value = !model.IsChecked; // negate ischecked because it always show next state
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.iDPMHelper.PathTypeDic[model.Type];
                    break;
                default:
                    break;
            }

            SetPathControl(pid, value, null);
        }

        /// <summary>
        /// Applies one path-control change to each selected item through the item's SetPathControl
        /// with the view model's helper; OnParamValueSet also uses this when the master parameter
        /// is Curve.
        /// </summary>
        private void SetPathControl(E_PID pid, Object value, Type dataType)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }
        #endregion End of Button Handlers

        #region Event Handlers
        #region Tab Selection Handler

        public void InitializeContentManager()
        {
            // The manager places tab content into MEResourcesGrid's children; both tab kinds get
            // their own iDPM_ME instance.
            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            _POUTabContentManager.Add(DPMContent.ResizerKeyer, new iDPM_ME());
            // Called directly with null event args so the restored tab is hooked and shown once
            // its content is registered; the handler does not read e.
            OnTabSelectionChanged(PouTabControl, null);
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector tabControl = sender as Selector;
            iDPMTabViewModel selectedItem = tabControl.SelectedItem as iDPMTabViewModel;

            // Guards calls that arrive before the content manager exists or with no tab item
            // selected.
            if (selectedItem != null && _POUTabContentManager != null)
            {
                // The manager's current tab is passed as the old one before ShowAsynchronous is
                // asked to show the new selection.
                TabChangedHelper(_POUTabContentManager.currentTab, selectedItem);
                _POUTabContentManager.ShowAsynchronous(selectedItem);
            }
        }

        /// <summary>
        /// Moves the master-key and assigned-list handlers from one tab's selection manager to
        /// another. Either argument may be null: a null current only attaches and a null changedTo
        /// only detaches. For a new tab it queues three messages in order: tab changed, master key,
        /// then assigned-list effects.
        /// </summary>
        private void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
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

                UIUpdateMessage message = _uiUpdateMessageFactory.CreateTabChangedMessage(this, changedTo.ContentType);
                UIUpdater.Instance.MessageQueue.Add(message);
                message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(message);
                message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        #endregion End of Tab Selection Handler
        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            try
            {
                // Adjust Path only queues a message; the work happens when UIUpdater processes it.
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // Clears every selected item; with an empty assigned list nothing happens.
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.ClearAll();
            }
        }

        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.ClearXForm();
            }
        }

        // Deal with CPL events.
        private void OnMasterKeyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The master key is read from the current tab's selection manager, not from sender.
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, _POUTabContentManager.currentTab.selectionManager.MasterKey);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            // Rebuilds the effect update from the current assigned list at the time of the event.
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnPathControlPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Device property events that arrive while no tab is current are dropped.
            if (_POUTabContentManager.currentTab == null)
                return;

            UIUpdateMessage message = _uiUpdateMessageFactory.CreatePathControlMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnInterpolationFieldChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab == null)
                return;

            // Interpolation changes only refresh the interpolation controls, not the effect
            // indicators.
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateInterpolationMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnStrobePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab == null)
                return;

            // Strobe, freeze and frame video mode changes refresh both the strobe controls and the
            // effect indicators, so two messages are queued.
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateStrobeMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
            message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnIDPMEffectStateChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab == null)
                return;

            // Any effect mode or enable change refreshes the effect state shown for the assigned
            // list.
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // Remembers the knob so the keypad handlers can attach and detach
            // OnKeypadTextInputUpdated on it.
            _currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement frameworkElement = (FrameworkElement)sender;
            MMS_Knob_Control knobControl = sender as MMS_Knob_Control;
            DeviceProperty deviceProperty = knobControl.KnobProperty as DeviceProperty;
            // The clicked knob becomes the master knob even when the keypad does not open.
            PageModel.MasterKnobControl = knobControl;

            // The keypad opens only when the knob has a value and allows keypad entry; its Tag
            // carries the DeviceProperty that Enter and Trim read back.
            if (knobControl.KnobValue != null && knobControl.KeypadShowIsEnable)
            {
                _keypad.Input = knobControl.KnobValue;
                _keypad.HeaderMsg = knobControl.Title.ToString();
                _keypad.Tag = deviceProperty;
                _keypad.KnobMax = knobControl.KnobValueMax;
                _keypad.KnobMin = knobControl.KnobValueMin;
                // Attached before the modal ShowDialog so that turning the knob while the keypad
                // is open updates the keypad text. OnStopUpdateTextInput or the close removes it.
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        /// <summary>
        /// Sends a knob change for the knob's property, then makes that knob the master knob.
        /// Hardware knobs send deltas and on-screen knobs send absolute values, except for strobe
        /// speed below.
        /// </summary>
        protected void OnKnobValueSet(Object sender, Object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;

            if (knob.KnobProperty != null)
            {
                Devices.IProperty property = knob.KnobProperty;

                // Strobe speed is a special case because being negative move backward and positive move forward.  Therefore, we need to add the 
                // new value to the current value to be consistent with other knobs.
                if (property.PID == E_PID.StrobeSpeed && knob.IsKnobHardware)
                {
                    // For example, a current speed of 10 and a hardware delta of -3 give 7, sent
                    // as an absolute value; the sum is cast to short.
                    Int32 delta = Convert.ToInt32(Value);
                    short newSpeed = (short)(Convert.ToInt32(property.Property) + delta);
                    OnParamValueSet(property.PID, newSpeed, E_Cpl2SetType.Absolute, null);
                }
                else
                {
                    // A hardware knob reports a change amount, so Delta is used; other knobs
                    // report the target value, so Absolute is used.
                    E_Cpl2SetType setType = knob.IsKnobHardware ? E_Cpl2SetType.Delta : E_Cpl2SetType.Absolute;
                    OnParamValueSet(property.PID, Value, setType, null);
                }
            }

            if (PageModel.MasterKnobControl != knob)
                PageModel.MasterKnobControl = knob;
        }

        /// <summary>
        /// Sends intermediate keypad values using the property's own set type. If live text updates
        /// were paused, it re-attaches the knob's handler first, and values that IsDot reports are
        /// not sent.
        /// </summary>
        protected void OnKeypadTrim(Object sender, Object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty deviceProperty = _keypad.Tag as DeviceProperty;

            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(deviceProperty.PID, Value, deviceProperty.SetType, null);
            }
        }

        /// <summary>
        /// IsDot values are passed with the keypad's DataType, which makes OnParamValueSet set the
        /// default for that type outside Curve mode. Other values are sent as Absolute, then the
        /// keypad is hidden and the master knob cleared.
        /// </summary>
        private void OnKeypadEnter(Object sender, Object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty deviceProperty = _keypad.Tag as DeviceProperty;

            if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(deviceProperty.PID, Value, E_Cpl2SetType.Absolute, _keypad.DataType);
            }
            else
            {
                object value = Value;
                // Strobe speed is a special case since cpl async, we cannot send enum type to cpl client.
                if (deviceProperty.PID == E_PID.StrobeSpeed)
                {
                    // Value is expected to be a CycleSecFrame here; the int cast sends its numeric
                    // value.
                    CycleSecFrame cycleSpeed = (CycleSecFrame)Value;
                    value = (int)cycleSpeed;
                }

                OnParamValueSet(deviceProperty.PID, value, E_Cpl2SetType.Absolute, null);
            }
            _keypad.Visibility = Visibility.Collapsed;

            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Cancel sends nothing and only clears the master knob.
        /// </summary>
        private void OnKeypadCancel(Object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Pauses live updates of the keypad text from the knob; OnKeypadTrim re-attaches the
        /// handler when IsUpdateStopAwhile is set.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, Object Value)
        {
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(Object sender, Object Value)
        {
            // Writes the knob's new value as text into the open keypad.
            _keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// Routes a value to the selected items. When MasterParam is Curve, it goes through
        /// SetPathControl and type is not used. Otherwise each item's DID gets SetProperty with the
        /// value and set type, or SetDefaultProperty when dataType is given, in which case value is
        /// not used. MasterParam must be set before any knob or keypad input arrives.
        /// </summary>
        private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType)
        {
            if (ViewModel.MasterParam.Type == iDPMFrFeature.Curve)
            {
                SetPathControl(pid, value, dataType);

            }
            else
            {
                foreach (iDPMMECommonModel item in SelectedItems)
                {
                    if (dataType == null)
                        Devices.CPLHelper.SetProperty(pid, item.DID, value, type);
                    else
                        Devices.CPLHelper.SetDefaultProperty(dataType, pid, item.DID);
                }
            }
        }
        #endregion End of Event Handlers

        #region Properties
        /// <summary>
        /// PageModel and ViewModel expose the same field; the setter casts, so assigning a page
        /// model of another type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (iDPMFilmLook_ViewModel)value;
            }
        }

        public iDPMFilmLook_ViewModel ViewModel
        {
            get { return _viewModel; }
        }
        #endregion End of Properties
    }
}
