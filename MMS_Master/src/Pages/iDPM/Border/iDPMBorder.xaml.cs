using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CplClient;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using static MMS_Master.Pages.DPMPropertyHook;

namespace MMS_Master.Pages.iDPM.Border
{
    /// <summary>
    /// Border page of the iDPM menu: the outside border of the ME keyers and backgrounds, on the
    /// DPM (iDPM tab) or on the resizer (resizer tab).
    /// </summary>
    public partial class iDPMBorder : PageBase
    {
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMBorder));
        public static RoutedCommand CommonFr = new RoutedCommand("CommonFr", typeof(iDPMBorder));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMBorder));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(iDPMBorder));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMBorder));

        #region Private Fields
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;
        private SWR_Num_Input _keypad;
        /// <summary>
        /// The knob the keypad was last opened from; the keypad handlers read it.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        private iDPMBorder_ViewModel _viewModel;
        private iDPMBorderUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMBorderUIUpdateMessageFactory();

        /// <summary>
        /// Reads the current tab's assigned list on every access, so it follows tab switches.
        /// </summary>
        private List<iDPMMECommonModel> SelectedItems
        {
            get
            {
                return _POUTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The view model exists before InitializeComponent (the XAML binds to it), and the
        /// content manager before Subscribe sets the tab index, which fires OnTabSelectionChanged.
        /// </summary>
        public iDPMBorder()
        {
            DataContext = new iDPMBorder_ViewModel();
            _viewModel = iDPMBorder_ViewModel.Instance;

            InitializeComponent();
            InitializeContentManager();

            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            Subscribe();

            _keypad = new SWR_Num_Input();
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            // Owned by the main window so that the modal keypad stays above it.
            _keypad.Owner = Application.Current.MainWindow;
        }
        #endregion

        #region PageBase Implementations
        public void InitializeContentManager()
        {
            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            _POUTabContentManager.Add(DPMContent.ResizerKeyer, new iDPM_ME());
            OnTabSelectionChanged(PouTabControl, null);
        }

        /// <summary>
        /// The selected tab is saved so Subscribe can restore it; a null new tab only detaches the
        /// selection-manager handlers. An exception skips the later steps and is only logged.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                TabChangedHelper(_POUTabContentManager.currentTab, null);
                UnsubscribeToSystemModel();
                UnSubscribe();
                ViewModel.CleanUp();
                ResetKeyerState();
                ResetPartitionStates();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void Resubscribe()
        {
            try
            {
                TabChangedHelper(null, _POUTabContentManager.currentTab);
                Subscribe();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Every Subscribe is matched by one UnSubscribe naming the same properties and handlers.
        /// Without the BME and 8-keyer options only the first MEs and six keyers are watched.
        /// </summary>
        private void Subscribe()
        {
            SubscribeToSystemModel();
            ViewModel.Resubscribe();

            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436)
                    break;

                int keyerCount = 0;
                foreach (KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                        break;
                    keyerCount++;

                    SubscribeBorder(keyer.DPM.OutsideBorder, true);
                    SubscribeBorder(keyer.Resizer.OutsideBorder, true);
                    SubscribeEffectStates(keyer.DPM, true);
                }

                foreach (IBkgd bkgd in me.Bkgds)
                {
                    if (bkgd.DPM == null)
                        continue;

                    SubscribeBorder(bkgd.DPM.OutsideBorder, true);
                    if (bkgd.Resizer != null)
                        SubscribeBorder(bkgd.Resizer.OutsideBorder, true);
                    SubscribeEffectStates(bkgd.DPM, true);
                }
            }

            // Restores the tab saved in CleanUpResources.
            PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
        }

        private void UnSubscribe()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436)
                    break;

                int keyerCount = 0;
                foreach (KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                        break;
                    keyerCount++;

                    SubscribeBorder(keyer.DPM.OutsideBorder, false);
                    SubscribeBorder(keyer.Resizer.OutsideBorder, false);
                    SubscribeEffectStates(keyer.DPM, false);
                }

                foreach (IBkgd bkgd in me.Bkgds)
                {
                    if (bkgd.DPM == null)
                        continue;

                    SubscribeBorder(bkgd.DPM.OutsideBorder, false);
                    if (bkgd.Resizer != null)
                        SubscribeBorder(bkgd.Resizer.OutsideBorder, false);
                    SubscribeEffectStates(bkgd.DPM, false);
                }
            }
        }

        /// <summary>
        /// The border's mode, colour, edges, opacity and path.
        /// </summary>
        private void SubscribeBorder(OutsideBorder border, bool subscribe)
        {
            if (border == null)
                return;

            Hook(border.Mode, OnBorderModePropertyChanged, subscribe);
            Hook(border.State[E_PID.BorderModel], OnBorderModePropertyChanged, subscribe);
            Hook(border.BorderColor.Hue, OnBorderColorPropertyChanged, subscribe);
            Hook(border.BorderColor.Saturation, OnBorderColorPropertyChanged, subscribe);
            Hook(border.BorderColor.Brightness, OnBorderColorPropertyChanged, subscribe);
            foreach (E_PID pid in new[] { E_PID.BorderWidthLeft, E_PID.BorderWidthRight, E_PID.BorderWidthAll, E_PID.BorderWidthBottom })
            {
                Hook(border.State[pid], OnBorderWidthPropertyChanged, subscribe);
            }
            foreach (E_PID pid in new[] { E_PID.BorderSoftLeft, E_PID.BorderSoftRight, E_PID.BorderSoftAll, E_PID.BorderSoftBottom })
            {
                Hook(border.State[pid], OnBorderSoftnessPropertyChanged, subscribe);
            }
            Hook(border.State[E_PID.BorderAlpha], OnBorderOpacityPropertyChanged, subscribe);
            if (border.BorderPath != null)
            {
                Hook(border.BorderPath.Bias, onPathControlPropertyChanged, subscribe);
                Hook(border.BorderPath.Continuity, onPathControlPropertyChanged, subscribe);
                Hook(border.BorderPath.Hold, onPathControlPropertyChanged, subscribe);
                Hook(border.BorderPath.Tension, onPathControlPropertyChanged, subscribe);
                Hook(border.BorderPath.Type, onPathControlPropertyChanged, subscribe);
            }
        }

        /// <summary>
        /// The on/off states of the other effects, which only refresh the effect state.
        /// </summary>
        private void SubscribeEffectStates(DPM dpm, bool subscribe)
        {
            Hook(dpm.Freeze.State, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.Glow.Mode, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.Kurl.Mode, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.Strobe.Enable, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.Defocus.VideoMode, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.DropShadow.Enable, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.SplitsMirrors.Mode, OnIDPMEffectStateChanged, subscribe);
            Hook(dpm.OutputRecursive.Mode, OnIDPMEffectStateChanged, subscribe);
            if (dpm.CornerPin != null)
                Hook(dpm.CornerPin.CornerPinOn, OnIDPMEffectStateChanged, subscribe);
            foreach (var light in dpm.Lighting.Lights)
            {
                Hook(light.Light.LightControls.LightType, OnIDPMEffectStateChanged, subscribe);
            }
        }
        #endregion

        #region Tab Selection
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;
            iDPMTabViewModel currentTab = selector.SelectedItem as iDPMTabViewModel;
            if (currentTab != null && _POUTabContentManager != null)
            {
                TabChangedHelper(_POUTabContentManager.currentTab, currentTab);
                _POUTabContentManager.ShowAsynchronous(currentTab);
            }
        }

        /// <summary>
        /// A null current only attaches and a null changedTo only detaches. The content type,
        /// master key and effect state of the new tab are queued in that order.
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

                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateTabChangedMessage(this, changedTo.ContentType));
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey));
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList));
            }
        }
        #endregion

        #region Device Event Handlers
        private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
            }
        }

        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateMasterKeyMessage(this, _POUTabContentManager.currentTab.selectionManager.MasterKey));
            }
        }

        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        private void onPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreatePathControlMessage(this));
            }
        }

        /// <summary>
        /// Mode changes also refresh the effect state, as the other effect toggles do.
        /// </summary>
        private void OnBorderModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateBorderModeMessage(this));
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
            }
        }

        private void OnBorderColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateBorderColorMessage(this));
        }

        private void OnBorderWidthPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateBorderWidthMessage(this));
        }

        private void OnBorderSoftnessPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateBorderSoftnessMessage(this));
        }

        private void OnBorderOpacityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateBorderOpacityMessage(this));
        }
        #endregion

        #region Button Handlers
        /// <summary>
        /// Applies the pressed mode button to each assigned item.
        /// </summary>
        private void OnExecuteFrButtonSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMBorderModeModel model = e.Parameter as iDPMBorderModeModel;
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                model.SetValue(item);
            }
        }

        /// <summary>
        /// Hold sends the opposite of its checked state, so each press toggles it. The three path
        /// shapes send their path type code.
        /// </summary>
        private void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            iDPMPathControlModel model = e.Parameter as iDPMPathControlModel;
            E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[model.Type];
            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    value = !model.IsChecked;
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.iDPMHelper.PathTypeDic[model.Type];
                    break;
            }
            SetPathControl(pid, value, null);
        }

        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            try
            {
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAdjustPathMessage(this));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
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

        /// <summary>
        /// MasterParam decides how later knob and keypad values are routed: the curve goes to the
        /// path, width, softness and opacity to the group handlers.
        /// </summary>
        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMParameterBaseModel model = e.Parameter as iDPMParameterBaseModel;
            ViewModel.MasterParam = model.Type;
        }

        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }
        #endregion

        #region Keypad and Knobs
        /// <summary>
        /// Opens the keypad for the clicked knob when it has a value and its keypad is enabled.
        /// Tag carries the knob's DeviceProperty so Enter and Trim know which PID to set.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as MMS_Knob_Control;
            DeviceProperty deviceProperty = _currentKeypadKnob.KnobProperty as DeviceProperty;

            PageModel.MasterKnobControl = _currentKeypadKnob;

            if (_currentKeypadKnob.KnobValue != null && _currentKeypadKnob.KeypadShowIsEnable)
            {
                _keypad.Input = _currentKeypadKnob.KnobValue;
                _keypad.HeaderMsg = _currentKeypadKnob.Title.ToString();
                _keypad.Tag = deviceProperty;
                _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                // While the dialog is open, knob changes are mirrored into the keypad text.
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        /// <summary>
        /// Keypad-enabled knobs that are not greyed set one parameter; the others are group
        /// masters and move their whole group.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;

            if (knob.KnobProperty != null)
            {
                IProperty property = knob.KnobProperty;

                if (knob.KeypadShowIsEnable && !knob.GreyDisplayIsEnable)
                {
                    E_Cpl2SetType type = knob.IsKnobHardware ? E_Cpl2SetType.CPL_DIRECT : E_Cpl2SetType.CPL_SET;
                    OnParamValueSet(property.PID, Value, type, null);
                }
                else
                {
                    OnAllKnobSetHandle(property.PID, knob.IsKnobHardware, knob.IsValueIncrease, Value, E_Cpl2SetType.Delta);
                }
            }

            if (PageModel.MasterKnobControl != knob)
                PageModel.MasterKnobControl = knob;
        }

        /// <summary>
        /// Routes a master knob by MasterParam. With Opacity selected, the width and softness
        /// masters drive their groups and the opacity PID is set on its own; Width and Softness
        /// drive their groups whatever PID arrived.
        /// </summary>
        private void OnAllKnobSetHandle(E_PID pid, bool isKnobHardware, bool isValueIncrease, object value, E_Cpl2SetType type)
        {
            switch (ViewModel.MasterParam)
            {
                case ParamType.Opacity:
                    if (pid == E_PID.BorderSoftAll)
                    {
                        SetGroupValue(isKnobHardware, isValueIncrease, value, ParamType.Softness, type);
                    }
                    else if (pid == E_PID.BorderWidthAll)
                    {
                        SetGroupValue(isKnobHardware, isValueIncrease, value, ParamType.Width, type);
                    }
                    else if (pid == E_PID.BorderAlpha)
                    {
                        object step = value;
                        if (!isKnobHardware && value != null)
                        {
                            step = isValueIncrease ? new Percent(1f) : new Percent(-1f);
                        }
                        OnParamValueSet(pid, step, type, null);
                    }
                    break;
                case ParamType.Softness:
                    SetGroupValue(isKnobHardware, isValueIncrease, value, ParamType.Softness, type);
                    break;
                case ParamType.Width:
                    SetGroupValue(isKnobHardware, isValueIncrease, value, ParamType.Width, type);
                    break;
            }
        }

        /// <summary>
        /// Applies one value to every PID of the group on every assigned item. On-screen knobs
        /// give only a direction, so the value becomes a step of +1 or -1 in the value's own type.
        /// A null value resets each PID to its default.
        /// </summary>
        private void SetGroupValue(bool isKnobHardware, bool isIncreased, object value, ParamType paramType, E_Cpl2SetType type)
        {
            List<E_PID> pids = ViewModel.BorderPanel.Params[paramType].PIDList;
            if (pids == null)
                return;

            object newValue = value;
            if (value != null && !isKnobHardware)
            {
                if (value is Percent)
                    newValue = isIncreased ? new Percent(1f) : new Percent(-1f);
                else
                    newValue = isIncreased ? 1f : -1f;
            }

            foreach (iDPMMECommonModel item in SelectedItems)
            {
                if (item.OutsideBorder == null)
                    continue;

                foreach (E_PID pid in pids)
                {
                    IProperty prop = item.OutsideBorder.State[pid];
                    if (newValue != null)
                    {
                        // SetType goes first so it is in place when the value is written.
                        prop.SetType = type;
                        prop.Property = newValue;
                    }
                    else
                    {
                        prop.SetDefaultProperty(prop.GetType());
                    }
                }
            }
        }

        /// <summary>
        /// Trim sends the keypad value with the property's own SetType without closing the keypad.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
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
        /// Greyed knobs, or knobs without their own keypad, set their whole group; the others take
        /// the typed value. Input caught by IsDot resets to the default.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty deviceProperty = _keypad.Tag as DeviceProperty;

            bool isValue = !MMSMasterHelper.IsDot(Value);

            if (!_currentKeypadKnob.KeypadShowIsEnable || _currentKeypadKnob.GreyDisplayIsEnable)
            {
                OnAllKnobSetHandle(deviceProperty.PID, true, false, isValue ? Value : null, E_Cpl2SetType.Absolute);
            }
            else
            {
                OnParamValueSet(deviceProperty.PID, Value, E_Cpl2SetType.Absolute, isValue ? null : _keypad.DataType);
            }

            _keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            _keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// Sends a value to the outside border of every assigned item; with the curve selected
        /// the PID goes to the path instead. A non-null dataType writes that type's default.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            if (ViewModel.MasterParam == ParamType.Curve)
            {
                SetPathControl(pid, value, dataType);
            }
            else
            {
                foreach (iDPMMECommonModel item in SelectedItems)
                {
                    if (item.OutsideBorder == null)
                        continue;

                    if (dataType == null)
                        CPLHelper.SetProperty(pid, item.OutsideBorder.DID, value, type);
                    else
                        CPLHelper.SetDefaultProperty(dataType, pid, item.OutsideBorder.DID);
                }
            }
        }
        #endregion

        #region Properties
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (iDPMBorder_ViewModel)value; }
        }

        public iDPMBorder_ViewModel ViewModel
        {
            get { return _viewModel; }
        }
        #endregion
    }
}
