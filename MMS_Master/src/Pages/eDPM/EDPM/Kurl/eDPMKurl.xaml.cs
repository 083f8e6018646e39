/*
 * Code-behind of the Kurl page. It wires the keyer tab, the routed commands and the knobs to the
 * view model and to the Kurl properties of every channel of the first eDPM. Device property
 * changes and selection changes are not applied on the spot: the handlers add factory messages to
 * UIUpdater's queue, and those later call the view model. Commands write to each item of the
 * current tab's assigned list. Knob and keypad values go to the path controls or to the parameter
 * through CPLHelper, depending on MasterParam. CleanUpResources and Resubscribe are a pair: they
 * detach and reattach all handlers and save and restore the selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using static MMS_Master.Pages.DPMPropertyHook;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Kurl
{
    /// <summary>
    /// Interaction logic for eDPMKurl.xaml
    /// </summary>
    public partial class eDPMKurl : PageBase
    {
        #region Commands

        /// <summary>
        /// Each command has an OnExecute handler below, which casts e.Parameter to the model of the
        /// clicked button.
        /// </summary>
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMKurl));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMKurl));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMKurl));
        public static RoutedCommand KurlMode = new RoutedCommand("KurlMode", typeof(eDPMKurl));
        public static RoutedCommand Fr = new RoutedCommand("Fr", typeof(eDPMKurl));
        public static RoutedCommand Pattern = new RoutedCommand("Pattern", typeof(eDPMKurl));
        public static RoutedCommand AdjustPath = new RoutedCommand("AdjustPath", typeof(eDPMKurl));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(eDPMKurl));

        #endregion

        #region Members

        /// <summary>
        /// Created last in the constructor with OnParamValueSet as its callback, so every knob or
        /// keypad entry reaches the device through that method.
        /// </summary>
        DPMKnobKeypad knobKeypad;
        eDPMKurlUIUpdateMessageFactory uiUpdateMessageFactory = new eDPMKurlUIUpdateMessageFactory();
        eDPMKurl_ViewModel viewModel;
        /// <summary>
        /// Keeps the tab contents in MEResourcesGrid. Its currentTab provides the selection manager
        /// that SelectedItems and the master key are read from.
        /// </summary>
        DPMTabManager<IMEResourceContent, eDPMTabViewModel> pouTabContentManager;

        #endregion

        #region Constructor

        public eDPMKurl()
        {
            // Created before InitializeComponent so PageModel, ViewModel and the bindings already
            // see this instance while the XAML loads.
            viewModel = new eDPMKurl_ViewModel();
            DataContext = viewModel;

            InitializeComponent();

            // Must follow InitializeComponent, because it uses MEResourcesGrid and PouTabControl,
            // which the XAML creates.
            InitializeContentManager();

            // Needs the view model and the content manager. It also hooks the Kurl and path
            // properties of every channel.
            Subscribe();

            // Puts the XAML knobs into the view model's five slots, by index.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            knobKeypad = new DPMKnobKeypad(this, "eDPMKurl", OnParamValueSet);
        }

        public void InitializeContentManager()
        {
            this.pouTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);
            // Only keyer content is registered, matching the view model's single area.
            this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
            // SelectionChanged does not report the tab that is already selected, so it is applied
            // by hand here.
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Subscriptions

        void Subscribe()
        {
            // The view model first, then the system model, then the Kurl hooks. Unsubscribe undoes
            // the same three in the same order.
            ViewModel.Resubscribe();

            SubscribeToSystemModel();
            SubscribeToKurlProperties(true);
        }

        void Unsubscribe()
        {
            ViewModel.CleanUp();

            UnsubscribeToSystemModel();
            SubscribeToKurlProperties(false);
        }

        /// <summary>
        /// Watches the Kurl of every channel of the eDPM.
        /// </summary>
        void SubscribeToKurlProperties(bool subscribe)
        {
            // Only the first eDPM of the frame is watched. A channel with a null DPM is skipped
            // inside SubscribeToDPM.
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                SubscribeToDPM(channel.DPM, subscribe);
            }
        }

        void SubscribeToDPM(DPM dpm, bool subscribe)
        {
            if (dpm == null)
                return;

            DPM.DPMKurl kurl = dpm.Kurl;
            // The mode has its own handler because a mode change also queues an effect-state
            // refresh.
            Hook(kurl.Mode, OnKurlModePropertyChanged, subscribe);
            // All listed parameters share one handler that refreshes every switch, pattern and
            // non-curve group. A parameter added to a group must also be added here, or its
            // changes will not show.
            foreach (IProperty prop in new[] {
                kurl.Modulation.X, kurl.Modulation.Y, kurl.Modulation.Angle,
                kurl.Modulation.Horizontal.Mode, kurl.Modulation.Horizontal.Pattern, kurl.Modulation.Horizontal.PatternPlusOnly,
                kurl.Modulation.Horizontal.CycleLimitEnable, kurl.Modulation.Horizontal.PhaseLocked,
                kurl.Modulation.Horizontal.Amplitude, kurl.Modulation.Horizontal.Frequency, kurl.Modulation.Horizontal.Phase,
                kurl.Modulation.Horizontal.PhaseSpeed,
                kurl.Modulation.Vertical.Amplitude, kurl.Modulation.Vertical.Frequency, kurl.Modulation.Vertical.Phase,
                kurl.Modulation.Vertical.PhaseSpeed,
                kurl.PageRoll.SplitAxis.HorizontalEnable, kurl.PageRoll.SplitAxis.VerticalEnable, kurl.PageRoll.SplitAxis.ShowSlides,
                kurl.PageRoll.SplitAxis.AxisPosH, kurl.PageRoll.SplitAxis.AxisPosV, kurl.PageRoll.Back.IsMatte,
                kurl.PageRoll.Back.Hue, kurl.PageRoll.Back.Saturation, kurl.PageRoll.Back.Brightness,
                kurl.PageRoll.Radius, kurl.PageRoll.Angle, kurl.PageRoll.Offset,
                kurl.Ripple.Pattern, kurl.Ripple.PatternPlusOnly, kurl.Ripple.CycleLimitEnable, kurl.Ripple.ModPhaseLocked,
                kurl.Ripple.ModAmp, kurl.Ripple.ModFreq, kurl.Ripple.ModPhase, kurl.Ripple.ModPhaseSpeed,
                kurl.Ripple.PosHor, kurl.Ripple.PosVert, kurl.Ripple.PosAngle, kurl.Ripple.PosAspect,
                kurl.Slits.Pattern, kurl.Slits.PatternPlusOnly, kurl.Slits.CycleLimitEnable, kurl.Slits.ModPhaseLocked,
                kurl.Slits.ModAmp, kurl.Slits.ModFreq, kurl.Slits.ModPhase, kurl.Slits.ModPhaseSpeed,
                kurl.Slits.NumOfSlits, kurl.Slits.PosSlitAngle, kurl.Slits.PosOffset, kurl.Slits.WidthRandomness,
                kurl.Sphere.Size, kurl.Sphere.Aspect, kurl.Sphere.PositionHor, kurl.Sphere.PositionVert })
            {
                Hook(prop, OnParamPropertyChanged, subscribe);
            }

            // Changes to the Kurl path's controls refresh only the curve group, which also updates
            // the path buttons.
            PathControl path = dpm.KurlPath.Path.PathControls;
            Hook(path.Bias, OnPathControlPropertyChanged, subscribe);
            Hook(path.Continuity, OnPathControlPropertyChanged, subscribe);
            Hook(path.Tension, OnPathControlPropertyChanged, subscribe);
            Hook(path.Hold, OnPathControlPropertyChanged, subscribe);
            Hook(path.Type, OnPathControlPropertyChanged, subscribe);
        }

        #endregion

        #region Overrides

        public override void CleanUpResources()
        {
            try
            {
                // Kept in the shared eDPMCommonModel instance and read back in Resubscribe.
                eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                // Detaches the current tab's selection handlers. A null target means nothing is
                // attached and nothing is queued.
                TabChangedHelper(this.pouTabContentManager.currentTab, null);
                Unsubscribe();
                ReseteDPMKurlStates();
                ResetChannelStates();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the steps after the failing one are
                // skipped.
                LogManager.LogException(ex);
            }
        }

        public override void Resubscribe()
        {
            try
            {
                // Reattaches the tab that was current and queues messages for its master key and
                // assigned list.
                TabChangedHelper(null, this.pouTabContentManager.currentTab);
                // Restores the index saved in CleanUpResources.
                PouTabControl.SelectedIndex = eDPMCommonModel.Instance.SelectedTab;
                Subscribe();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Moves the master key and assigned-list handlers from current to changedTo. Either may be
        /// null, so one method serves detaching, attaching and switching. Attaching also queues
        /// both messages right away, so the view shows the new tab's state without waiting for a
        /// change.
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

                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey));
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList));
            }
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // sender must be a Selector. e is never read, which is why InitializeContentManager
            // can pass null.
            Selector selector = sender as Selector;
            eDPMTabViewModel selectedTabContent = selector.SelectedItem as eDPMTabViewModel;

            if (selectedTabContent != null)
            {
                // Null until InitializeContentManager assigns it; in that case the tab is not
                // switched.
                if (pouTabContentManager != null)
                {
                    TabChangedHelper(pouTabContentManager.currentTab, selectedTabContent);
                    pouTabContentManager.ShowAsynchronous(selectedTabContent);
                }
            }
        }

        #endregion

        #region Command Handlers

        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // Affects every item of the current tab's assigned list, not just the master key.
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                item.ClearAll();
            }
        }

        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                item.ClearXForm();
            }
        }

        void OnExecuteParamGroupSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be a group model; the as cast yields null for anything
            // else.
            eDPMKurlGroupBaseModel paramGroup = e.Parameter as eDPMKurlGroupBaseModel;

            // With MasterParam at Curve, knob and keypad values go to the path controls.
            ViewModel.MasterParam = paramGroup.Type;
        }

        void OnExecuteKurlModeCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            // Writes the mode's device value to every selected item. Items without a DPM are
            // skipped inside SetValue.
            eDPMKurlModeModel mode = e.Parameter as eDPMKurlModeModel;
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                mode.SetValue(item);
            }
        }

        /// <summary>
        /// The modulation mode buttons and the check boxes; each writes its own value.
        /// </summary>
        void OnExecuteFrCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            // The switch model chooses the property and the value. A check box writes the opposite
            // of the state it displays, so all selected items get the same value even if they
            // differed before.
            eDPMKurlFrBaseModel fr = e.Parameter as eDPMKurlFrBaseModel;
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                fr.SetValue(item);
            }
        }

        void OnExecutePatternCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            // The target property depends on the master key's current Kurl mode. In a mode without
            // a pattern, nothing is written.
            eDPMPatternModel pattern = e.Parameter as eDPMPatternModel;
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                pattern.SetValue(item);
            }
        }

        void OnExecuteAdjustPathCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            // The toggle is only queued; IsAdjustPath flips when the message runs.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAdjustPathMessage(this));
        }

        void OnExecutePathControlSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            eDPMPathControlModel model = e.Parameter as eDPMPathControlModel;
            // The lookup throws if the setter has no PID for this button type.
            E_PID pid = ViewModel.eDPMHelper.PathControlPIDDic[model.Type];

            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    // Hold toggles: it writes the opposite of the button's displayed state.
                    value = !model.IsChecked;
                    break;

                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    // The three shape buttons write the Type value the setter maps for the clicked
                    // shape. Any other type leaves value null.
                    value = ViewModel.eDPMHelper.PathTypeDic[model.Type];
                    break;
            }
            // A null dataType means a plain value write, not a reset to default.
            SetPathControl(pid, value, null);
        }

        #endregion

        #region Knob Event Handlers

        protected void OnKnobValueSet(Object sender, Object Value)
        {
            knobKeypad.OnKnobValueSet(sender, Value);
        }

        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            knobKeypad.OnExecuteKnobValueEnter(sender, e);
        }

        #endregion

        #region Common Helpers

        void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                // Each item writes through the view model's setter helper, which resolves that
                // item's own path control.
                item.SetPathControl(ViewModel.eDPMHelper, pid, value, dataType);
            }
        }

        private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null)
        {
            try
            {
                // While the curve group is selected, knob and keypad values go to the path, and
                // dataType goes with them, so a keypad reset applies to the path as well.
                if (this.ViewModel.MasterParam == E_ParamType.Curve)
                {
                    SetPathControl(pid, value, dataType);
                    return;
                }
                foreach (eDPMBusCommonModel item in SelectedItems)
                {
                    // A null dataType writes value with the given set type. Otherwise value is
                    // ignored and the default for dataType is written.
                    if (dataType == null)
                    {
                        CPLHelper.SetProperty(pid, item.DID, value, type);
                    }
                    else
                    {
                        // A dot entered on the keypad resets the key to the type's default.
                        CPLHelper.SetDefaultProperty(dataType, pid, item.DID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs pid, value and dataType with the exception. Items after the failing one are
                // not written.
                LogManager.LogException("pid=" + pid + ",value=" + CsLib.StringLib.AsNonNullString(value) + ",dataType=" + CsLib.StringLib.AsNonNullString(dataType), ex);
            }
        }

        #endregion

        #region OnPropertyChanged

        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reads the key from the current tab at the time the event is handled, not from the
            // sender.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
        }

        void OnAssignedListChanged(object sender, EventArgs e)
        {
            // The assigned list is read when the event arrives and passed along with the message.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnKurlModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The effect state shown for the assigned list includes the Kurl mode.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateKurlModeMessage(this));
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any parameter change refreshes all switches, patterns and groups except the curve
            // group.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateParamsMessage(this));
        }

        void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Refreshes only the curve group, which also sets the path buttons.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreatePathControlMessage(this));
        }

        #endregion

        #region Properties

        public override PageModelBase PageModel
        {
            // The setter casts, so assigning any other model type throws InvalidCastException.
            protected set { viewModel = (eDPMKurl_ViewModel)value; }
            get { return viewModel; }
        }

        public eDPMKurl_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        private List<eDPMBusCommonModel> SelectedItems
        {
            // Needs a current tab; without one this throws.
            get { return this.pouTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #endregion
    }
}
