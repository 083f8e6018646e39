/*
 * Code-behind of the output recursive page. The constructor builds the view model and a one-tab
 * content manager, then subscribes to the recursive, parameter and path properties of every keyer
 * and background DPM on every ME. Changes to those properties, and to the tab's selection manager,
 * add refresh messages to the shared UIUpdater queue instead of touching the view directly.
 * Commands, knobs and the keypad write the same value to every item in the current tab's assigned
 * list. CleanUpResources and Resubscribe detach and reattach all of this as the page is hidden and
 * shown again.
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
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using static MMS_Master.Pages.DPMPropertyHook;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.OutputRecursive
{
    /// <summary>
    /// Interaction logic for iDPMOutputRecursive.xaml
    /// </summary>
    public partial class iDPMOutputRecursive : PageBase
    {
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMOutputRecursive));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMOutputRecursive));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(iDPMOutputRecursive));
        public static RoutedCommand Button = new RoutedCommand("Button", typeof(iDPMOutputRecursive));
        public static RoutedCommand FrChkBox = new RoutedCommand("FrChkBox", typeof(iDPMOutputRecursive));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMOutputRecursive));

        #region Members

        /// <summary>
        /// Built last in the constructor. It sends knob and keypad values to OnParamValueSet.
        /// </summary>
        DPMKnobKeypad knobKeypad;
        iDPMOutputRecursiveUIUpdateMessageFactory uiUpdateMessageFactory = new iDPMOutputRecursiveUIUpdateMessageFactory();
        iDPMOutputRecursive_ViewModel viewModel;
        /// <summary>
        /// Holds the current tab, whose selection manager supplies SelectedItems and the master
        /// key. It stays null until InitializeContentManager runs.
        /// </summary>
        iDPMTabContentManager<IMEResourceContent> pouTabContentManager;

        #endregion

        #region Constructor

        public iDPMOutputRecursive()
        {
            // Created before InitializeComponent so PageModel, ViewModel and the bindings already
            // see this instance while the XAML loads.
            viewModel = new iDPMOutputRecursive_ViewModel();
            DataContext = viewModel;

            InitializeComponent();

            // Must follow InitializeComponent, because it uses MEResourcesGrid and PouTabControl,
            // which the XAML creates.
            InitializeContentManager();

            Subscribe();

            // The view model creates KnobControls with five slots, so only indices 0 to 4 are
            // valid here.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            // OnParamValueSet receives each value that is set or entered, along with its pid and
            // set type.
            knobKeypad = new DPMKnobKeypad(this, "iDPMOutputRecursive", OnParamValueSet);
        }

        public void InitializeContentManager()
        {
            // The content manager places tab contents into MEResourcesGrid. Only the keyer content
            // is registered.
            this.pouTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            // SelectionChanged does not report the tab that is already selected, so it is applied
            // by hand here.
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Subscriptions

        void Subscribe()
        {
            // The view model's areas are subscribed first, so its master keyer selection is in
            // place before property hooks start queuing refreshes.
            ViewModel.Resubscribe();

            SubscribeToSystemModel();
            SubscribeToRecursiveProperties(true);
        }

        void Unsubscribe()
        {
            // Undoes Subscribe step for step, with the same property walk run using false.
            ViewModel.CleanUp();

            UnsubscribeToSystemModel();
            SubscribeToRecursiveProperties(false);
        }

        /// <summary>
        /// Watches the output recursive of every keyer and background DPM of every ME.
        /// </summary>
        void SubscribeToRecursiveProperties(bool subscribe)
        {
            // Walks every keyer and background on every ME, not only the selected ones, so a
            // change on any DPM queues a refresh.
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                foreach (KeyerBase keyer in me.Keyers)
                {
                    SubscribeToDPM(keyer.DPM, subscribe);
                }
                foreach (IBkgd bkgd in me.Bkgds)
                {
                    SubscribeToDPM(bkgd.DPM, subscribe);
                }
            }
        }

        void SubscribeToDPM(DPM dpm, bool subscribe)
        {
            // Keyers and backgrounds without a DPM are skipped.
            if (dpm == null)
                return;

            DPM.DPMOutputRecursive recursive = dpm.OutputRecursive;
            // These are the properties behind the mode, strobe and matte buttons and the four
            // switches. Their handler refreshes those controls and the effect state.
            foreach (IProperty prop in new[] { recursive.Mode, recursive.StrobeType, recursive.StrobeMode, recursive.MatteMode,
                recursive.LoopOn, recursive.KeyframeResetOn, recursive.ForceStrobeOn, recursive.ShowPictureOn })
            {
                Hook(prop, OnFeaturePropertyChanged, subscribe);
            }
            // These 11 properties feed the Wind (2), Appearance (5) and Matte Color (4) knob
            // groups in the view model. A property added to a group must also be hooked here, or
            // its knobs won't refresh.
            foreach (IProperty prop in new[] { recursive.WindDirection, recursive.WindSpeed, recursive.PictureDecay, recursive.StarDecay,
                recursive.Blur, recursive.Period, recursive.OnTime, recursive.MatteHue, recursive.MatteSaturation,
                recursive.MatteBrightness, recursive.MatteHueSpeed })
            {
                Hook(prop, OnParamPropertyChanged, subscribe);
            }

            // All five path properties refresh the curve group. Reading that group also sets the
            // hold and path-type buttons.
            PathControl path = dpm.RecursivePath.Path.PathControls;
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
            // An exception in any step is logged and the steps after it are skipped.
            try
            {
                // The tab index is saved to the shared model so Resubscribe can restore it.
                iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                // Passing null as the new tab only detaches the selection manager handlers.
                TabChangedHelper(this.pouTabContentManager.currentTab, null);
                Unsubscribe();
                ResetiDPMRecursiveStates();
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
                // Passing null as the old tab only attaches. It also queues a master key refresh
                // and an assigned-list refresh for the current tab.
                TabChangedHelper(null, this.pouTabContentManager.currentTab);
                PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
                Subscribe();
                // Runs after this page's own subscriptions are back in place.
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
        /// Moves the selection manager handlers from the old tab to the new one. The refresh
        /// messages are queued right away, so the page shows the new tab's selection without
        /// waiting for a change event.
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

                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey));
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList));
            }
        }

        /// <summary>
        /// Also called by hand with null event args, so it uses only the sender.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;
            iDPMTabViewModel selectedTabContent = selector.SelectedItem as iDPMTabViewModel;

            if (selectedTabContent != null)
            {
                // A selection event raised before InitializeContentManager assigns the manager is
                // ignored.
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
        /// Clears every item in the current assigned list, not just the master key.
        /// </summary>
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
        /// Setting MasterParam raises PropertyChanged. Each knob group then sets its IsChecked, and
        /// the selected group takes over the shared knobs.
        /// </summary>
        void OnExecuteParamGroupSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            iDPMRecursiveParamGroupBaseModel paramGroup = e.Parameter as iDPMRecursiveParamGroupBaseModel;

            // With MasterParam at Curve, knob and keypad values go to the path controls.
            ViewModel.MasterParam = paramGroup.Type;
        }

        void OnExecuteButtonCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            iDPMRecursiveButtonModel button = e.Parameter as iDPMRecursiveButtonModel;
            // Writes the button's single value to each selected item's DPM. Items without a DPM
            // are skipped inside SetValue.
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                button.SetValue(item);
            }
        }

        void OnExecuteFrChkBoxCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            iDPMRecursiveChkBoxModel chkBox = e.Parameter as iDPMRecursiveChkBoxModel;
            // SetValue writes the opposite of the master key's shown state. So every selected item
            // ends up with the same value rather than each toggling its own.
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                chkBox.SetValue(item);
            }
        }

        void OnExecutePathControlSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            iDPMPathControlModel model = e.Parameter as iDPMPathControlModel;
            // The pid comes from the button's feature through the helper's PathControlPIDDic.
            E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[model.Type];

            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    // The hold button sends the inverse of its shown state, which toggles hold.
                    value = !model.IsChecked;
                    break;

                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    // Path-type buttons send the type value mapped from their feature by
                    // PathTypeDic.
                    value = ViewModel.iDPMHelper.PathTypeDic[model.Type];
                    break;
            }
            // A null dataType means a plain value set, not a reset to default.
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
        /// The recursive setter held by the view model is passed along, so each write goes to the
        /// recursive path of that item's DPM.
        /// </summary>
        void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }

        /// <summary>
        /// The keypad callback. While the Curve group is selected, values go to the path controls
        /// of all selected items. Otherwise they go to each item's DPM by its DID.
        /// </summary>
        private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null)
        {
            try
            {
                if (this.ViewModel.MasterParam == ParamType.Curve)
                {
                    SetPathControl(pid, value, dataType);
                    return;
                }
                foreach (iDPMMECommonModel item in SelectedItems)
                {
                    if (dataType == null)
                    {
                        // The set type from the knob or keypad is passed through unchanged.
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
                // The log entry records pid, value and dataType. Items after the one that failed
                // are not written.
                LogManager.LogException("pid=" + pid + ",value=" + CsLib.StringLib.AsNonNullString(value) + ",dataType=" + CsLib.StringLib.AsNonNullString(dataType), ex);
            }
        }

        #endregion

        #region OnPropertyChanged

        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any property change on the selection manager and reads the master key from
            // the current tab when the event fires.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
        }

        void OnAssignedListChanged(object sender, EventArgs e)
        {
            // SelectedItems is read when the event fires, so the message carries the current tab's
            // assigned list.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The effect state shown for the assigned list includes the recursive mode.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateFeatureMessage(this));
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        /// <summary>
        /// Refreshes only the non-curve knob groups. Path changes go through
        /// OnPathControlPropertyChanged.
        /// </summary>
        void OnParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateParamMessage(this));
        }

        /// <summary>
        /// Refreshes the curve group, and with it the path buttons.
        /// </summary>
        void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreatePathControlMessage(this));
        }

        #endregion

        #region Properties

        public override PageModelBase PageModel
        {
            // The value is cast to the page's own view model type, so any other page model throws
            // InvalidCastException.
            protected set { viewModel = (iDPMOutputRecursive_ViewModel)value; }
            get { return viewModel; }
        }

        public iDPMOutputRecursive_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        private List<iDPMMECommonModel> SelectedItems
        {
            // Used by every command and knob write. It requires the content manager to have a
            // current tab.
            get { return this.pouTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #endregion
    }
}
