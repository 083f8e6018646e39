/*
 * Runs the eDPM borderline page, where the drop shadow and glow of the eDPM channels' DPMs are
 * edited. The constructor builds the view model, loads the XAML, sets up the keyer tab content and
 * hooks device properties. Each hooked property change is turned into a refresh message queued on
 * UIUpdater; when the message runs, it calls an update method on the view model. Routed commands
 * and knob or keypad input write values to each item in the current tab's assigned list. They
 * write either CPL properties or, while the Curve group is chosen, path controls. CleanUpResources
 * and Resubscribe detach and reattach the same hooks and tab handlers, storing the selected tab
 * index in eDPMCommonModel between them.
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

namespace MMS_Master.Pages.eDPM.EDPM.Borderline
{
    /// <summary>
    /// Interaction logic for eDPMBorderline.xaml
    /// </summary>
    public partial class eDPMBorderline : PageBase
    {
        #region Commands

        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMBorderline));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMBorderline));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMBorderline));
        public static RoutedCommand Button = new RoutedCommand("Button", typeof(eDPMBorderline));
        public static RoutedCommand FrChkBox = new RoutedCommand("FrChkBox", typeof(eDPMBorderline));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(eDPMBorderline));

        #endregion

        #region Members

        /// <summary>
        /// Sends knob and keypad input to OnParamValueSet; it is created last in the constructor,
        /// after the knob controls are placed in PageModel.
        /// </summary>
        DPMKnobKeypad knobKeypad;
        /// <summary>
        /// Only builds message objects and keeps no state of its own, so one instance serves the
        /// whole page.
        /// </summary>
        eDPMBorderlineUIUpdateMessageFactory uiUpdateMessageFactory = new eDPMBorderlineUIUpdateMessageFactory();
        eDPMBorderline_ViewModel viewModel;
        /// <summary>
        /// Holds the tab contents placed in MEResourcesGrid; its currentTab supplies the selection
        /// manager whose MasterKey and AssignedList every command and refresh reads.
        /// </summary>
        DPMTabManager<IMEResourceContent, eDPMTabViewModel> pouTabContentManager;

        #endregion

        #region Constructor

        public eDPMBorderline()
        {
            // Created before InitializeComponent so PageModel, ViewModel and the bindings already
            // see this instance while the XAML loads.
            viewModel = new eDPMBorderline_ViewModel();
            DataContext = viewModel;

            InitializeComponent();

            // This step needs MEResourcesGrid and PouTabControl, which exist only after
            // InitializeComponent.
            InitializeContentManager();

            Subscribe();

            // The view model's constructor creates KnobControls with five slots, so indexes 0 to 4
            // are the only ones that can be filled.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            // OnParamValueSet is the callback through which a set knob or keypad value reaches the
            // devices.
            knobKeypad = new DPMKnobKeypad(this, "eDPMBorderline", OnParamValueSet);
        }

        public void InitializeContentManager()
        {
            // Only the keyer content is registered, so the manager handles a single tab content.
            this.pouTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);
            this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
            // SelectionChanged does not report the tab that is already selected, so it is applied
            // by hand here.
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// The view model's areas are subscribed first, then the system model, then the per-channel
        /// DPM hooks; Unsubscribe undoes the same three steps.
        /// </summary>
        void Subscribe()
        {
            ViewModel.Resubscribe();

            SubscribeToSystemModel();
            SubscribeToBorderlineProperties(true);
        }

        void Unsubscribe()
        {
            ViewModel.CleanUp();

            UnsubscribeToSystemModel();
            // Passing false makes Hook remove the same handlers that Subscribe added for each
            // channel.
            SubscribeToBorderlineProperties(false);
        }

        /// <summary>
        /// Watches the drop shadow and glow of every channel of the eDPM.
        /// </summary>
        void SubscribeToBorderlineProperties(bool subscribe)
        {
            // Only the first eDPM of the frame is walked; SubscribeToDPM skips channels whose DPM
            // is null.
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                SubscribeToDPM(channel.DPM, subscribe);
            }
        }

        void SubscribeToDPM(DPM dpm, bool subscribe)
        {
            if (dpm == null)
                return;

            DPM.DPMDropShadow shadow = dpm.DropShadow;
            DPM.DPMGlow glow = dpm.Glow;
            // The on/off and choice properties (shadow enable, crop type, glow mode) go to
            // OnFeaturePropertyChanged, which refreshes the buttons and the effect state.
            foreach (IProperty prop in new[] { shadow.Enable, shadow.Crop.State, glow.Mode })
            {
                Hook(prop, OnFeaturePropertyChanged, subscribe);
            }
            // The numeric parameters only need the knob group values refreshed, through
            // OnParamPropertyChanged.
            foreach (IProperty prop in new[] { shadow.X, shadow.Y, shadow.Scale, shadow.Opacity, shadow.Softness,
                shadow.Hue, shadow.Saturation, shadow.Brightness,
                shadow.Crop.Top, shadow.Crop.Bottom, shadow.Crop.Left, shadow.Crop.Right,
                shadow.Crop.Softness.Top, shadow.Crop.Softness.Bottom, shadow.Crop.Softness.Left, shadow.Crop.Softness.Right,
                glow.Width, glow.Aspect, glow.Opacity, glow.Softness, glow.Hue, glow.Saturation, glow.Brightness })
            {
                Hook(prop, OnParamPropertyChanged, subscribe);
            }

            // Both paths are hooked whatever PathControlType is, so a change on either one queues
            // a curve group refresh.
            foreach (PathControl path in new[] { dpm.ShadowPath.Path.PathControls, dpm.GlowPath.Path.PathControls })
            {
                Hook(path.Bias, OnPathControlPropertyChanged, subscribe);
                Hook(path.Continuity, OnPathControlPropertyChanged, subscribe);
                Hook(path.Tension, OnPathControlPropertyChanged, subscribe);
                Hook(path.Hold, OnPathControlPropertyChanged, subscribe);
                Hook(path.Type, OnPathControlPropertyChanged, subscribe);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The tab index is saved before anything is detached. Passing null as the new tab only
        /// removes the handlers and queues no refresh. An exception is logged and swallowed, and
        /// the steps after the failing one are skipped.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Kept in the shared eDPMCommonModel instance and read back in Resubscribe.
                eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                TabChangedHelper(this.pouTabContentManager.currentTab, null);
                Unsubscribe();
                ReseteDPMBorderlineState();
                ResetChannelStates();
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
                // Attaching to the current tab also queues a master key and an assigned-list
                // refresh. The tab index saved by CleanUpResources is then restored.
                TabChangedHelper(null, this.pouTabContentManager.currentTab);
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
        /// Either argument may be null, to only detach or only attach. Attaching queues refreshes
        /// straight away, so the page shows the new tab's master key and effect state without
        /// waiting for a selection event.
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

        /// <summary>
        /// The event args are not read, which lets InitializeContentManager pass null. Selections
        /// that are not an eDPMTabViewModel, and calls made before the content manager exists, do
        /// nothing.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;
            eDPMTabViewModel selectedTabContent = selector.SelectedItem as eDPMTabViewModel;

            if (selectedTabContent != null)
            {
                if (pouTabContentManager != null)
                {
                    TabChangedHelper(pouTabContentManager.currentTab, selectedTabContent);
                    pouTabContentManager.ShowAsynchronous(selectedTabContent);
                }
            }
        }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Each command handler acts on every item of the current tab's assigned list; an empty
        /// list does nothing.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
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

        /// <summary>
        /// Setting MasterParam makes the view model check this group and rebind the knobs to it.
        /// Shadow and glow groups also switch PathControlType.
        /// </summary>
        void OnExecuteParamGroupSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            eDPMBorderlineParamGroupBaseModel paramGroup = e.Parameter as eDPMBorderlineParamGroupBaseModel;

            // With MasterParam at Curve, knob and keypad values go to the path controls.
            ViewModel.MasterParam = paramGroup.Type;
        }

        /// <summary>
        /// The button's own value, a glow mode or crop type cast to short, is written to each
        /// assigned item's DPM.
        /// </summary>
        void OnExecuteButtonCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            eDPMBorderlineButtonModel button = e.Parameter as eDPMBorderlineButtonModel;
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                button.SetValue(item);
            }
        }

        /// <summary>
        /// Every assigned item gets the inverse of the switch state shown for the master key, not
        /// the inverse of its own state.
        /// </summary>
        void OnExecuteFrChkBoxCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                ViewModel.ShadowChkBox.SetValue(item);
            }
        }

        /// <summary>
        /// Hold toggles, because the value written is the inverse of the button's shown state.
        /// Linear, SLinear and Curve write the path type mapped for them in PathTypeDic. Any other
        /// type leaves value null.
        /// </summary>
        void OnExecutePathControlSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            eDPMPathControlModel model = e.Parameter as eDPMPathControlModel;
            // The PID is looked up before the switch, so the model's type must be a key of
            // PathControlPIDDic.
            E_PID pid = ViewModel.eDPMHelper.PathControlPIDDic[model.Type];

            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    value = !model.IsChecked;
                    break;

                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.eDPMHelper.PathTypeDic[model.Type];
                    break;
            }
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

        /// <summary>
        /// Each item is given eDPMHelper, the borderline setter, which picks the shadow or glow
        /// path from the view model's PathControlType.
        /// </summary>
        void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                item.SetPathControl(ViewModel.eDPMHelper, pid, value, dataType);
            }
        }

        /// <summary>
        /// While Curve is chosen, the value goes to each item's path control and the set type is
        /// not used. Otherwise each item gets the value by PID under its DID, and a non-null
        /// dataType restores the default instead. A failure is logged with pid, value and dataType
        /// and not rethrown, so the remaining items are skipped.
        /// </summary>
        private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null)
        {
            try
            {
                if (this.ViewModel.MasterParam == E_ParamType.Curve)
                {
                    SetPathControl(pid, value, dataType);
                    return;
                }
                foreach (eDPMBusCommonModel item in SelectedItems)
                {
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
                LogManager.LogException("pid=" + pid + ",value=" + CsLib.StringLib.AsNonNullString(value) + ",dataType=" + CsLib.StringLib.AsNonNullString(dataType), ex);
            }
        }

        #endregion

        #region OnPropertyChanged

        /// <summary>
        /// The master key is read from the current tab, not from the sender.
        /// </summary>
        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
        }

        void OnAssignedListChanged(object sender, EventArgs e)
        {
            // The current tab's list is sent rather than the sender, so the refresh follows the
            // tab selected when the event arrives.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The effect state shown for the assigned list includes the shadow and glow switches.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateFeatureMessage(this));
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Queued rather than run here, so the knob values refresh when the message is
            // processed and not inside the device callback.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateParamMessage(this));
        }

        void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreatePathControlMessage(this));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter casts, so assigning a model of another type throws InvalidCastException; both
        /// getters return the same object.
        /// </summary>
        public override PageModelBase PageModel
        {
            protected set { viewModel = (eDPMBorderline_ViewModel)value; }
            get { return viewModel; }
        }

        public eDPMBorderline_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// This needs currentTab to be set; every command and value handler iterates this list.
        /// </summary>
        private List<eDPMBusCommonModel> SelectedItems
        {
            get { return this.pouTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #endregion
    }
}
