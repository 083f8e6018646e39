/*
 * Drives the defocus page's controls from the DPMs of every keyer and background on every ME.
 * Changes on those devices never touch controls directly. Instead they queue messages from the
 * page's message factory on UIUpdater's queue. Commands, knobs and keypad entries apply to every
 * item in the current tab's assigned list, and the tab's selection manager reports changes to that
 * list and to the master key. CleanUpResources and Resubscribe form a pair. The first saves the
 * selected tab and detaches the selection-manager handlers and device hooks. The second reattaches
 * them and restores the saved tab.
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

namespace MMS_Master.Pages.iDPM.Defocus
{
    /// <summary>
    /// Interaction logic for iDPMDefocus.xaml
    /// </summary>
    public partial class iDPMDefocus : PageBase
    {
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMDefocus));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMDefocus));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(iDPMDefocus));
        public static RoutedCommand Mode = new RoutedCommand("Mode", typeof(iDPMDefocus));
        public static RoutedCommand NAMMatte = new RoutedCommand("NAMMatte", typeof(iDPMDefocus));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMDefocus));

        #region Members

        /// <summary>
        /// Built last in the constructor; every knob or keypad value it accepts ends up in
        /// OnParamValueSet.
        /// </summary>
        DPMKnobKeypad knobKeypad;
        iDPMDefocusUIUpdateMessageFactory uiUpdateMessageFactory = new iDPMDefocusUIUpdateMessageFactory();
        iDPMDefocus_ViewModel viewModel;
        /// <summary>
        /// Its currentTab supplies the selection manager behind SelectedItems and the master-key
        /// and assigned-list events.
        /// </summary>
        iDPMTabContentManager<IMEResourceContent> pouTabContentManager;

        #endregion

        #region Constructor

        public iDPMDefocus()
        {
            // Created before InitializeComponent so PageModel, ViewModel and the bindings already
            // see this instance while the XAML loads.
            viewModel = new iDPMDefocus_ViewModel();
            DataContext = viewModel;

            InitializeComponent();

            // Needs PouTabControl and MEResourcesGrid, so it must come after InitializeComponent.
            InitializeContentManager();

            Subscribe();

            // Knob1 to Knob5 exist only once InitializeComponent has run; slots 0 to 4 of the view
            // model's knob array are filled in on-screen order.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            knobKeypad = new DPMKnobKeypad(this, "iDPMDefocus", OnParamValueSet);
        }

        /// <summary>
        /// Registers the iDPM_ME content for the keyer entry inside MEResourcesGrid's children,
        /// then shows the current tab through the same path a user selection takes.
        /// </summary>
        public void InitializeContentManager()
        {
            this.pouTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            // SelectionChanged does not report the tab that is already selected, so it is applied
            // by hand here.
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// Subscribe and Unsubscribe mirror each other step for step, so every handler added here
        /// has a matching removal.
        /// </summary>
        void Subscribe()
        {
            ViewModel.Resubscribe();

            SubscribeToSystemModel();
            SubscribeToDefocusProperties(true);
        }

        void Unsubscribe()
        {
            ViewModel.CleanUp();

            UnsubscribeToSystemModel();
            // Passing false walks the same DPMs and removes exactly the handlers the true call
            // added.
            SubscribeToDefocusProperties(false);
        }

        /// <summary>
        /// Watches the defocus of every keyer and background DPM of every ME.
        /// </summary>
        void SubscribeToDefocusProperties(bool subscribe)
        {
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

        /// <summary>
        /// Keyers or backgrounds without a DPM are skipped. Mode changes, the three main
        /// parameters, the NAM colour values and the NAM enable each have their own handler, so
        /// only the matching part of the page is refreshed.
        /// </summary>
        void SubscribeToDPM(DPM dpm, bool subscribe)
        {
            if (dpm == null)
                return;

            Hook(dpm.Defocus.VideoMode, OnDefocusModePropertyChanged, subscribe);
            Hook(dpm.Defocus.VideoAmount, OnDefocusParamPropertyChanged, subscribe);
            Hook(dpm.Defocus.VideoAspect, OnDefocusParamPropertyChanged, subscribe);
            Hook(dpm.Defocus.NAMRatio, OnDefocusParamPropertyChanged, subscribe);
            Hook(dpm.Defocus.NAMHue, OnNAMMatteParamPropertyChanged, subscribe);
            Hook(dpm.Defocus.NAMSat, OnNAMMatteParamPropertyChanged, subscribe);
            Hook(dpm.Defocus.NAMBright, OnNAMMatteParamPropertyChanged, subscribe);
            Hook(dpm.Defocus.NAMMatteEnable, OnNAMMattePropertyChanged, subscribe);

            // These are the defocus path's controls, separate from any other path on the DPM.
            PathControl path = dpm.DefocusPath.Path.PathControls;
            Hook(path.Bias, OnPathControlPropertyChanged, subscribe);
            Hook(path.Continuity, OnPathControlPropertyChanged, subscribe);
            Hook(path.Tension, OnPathControlPropertyChanged, subscribe);
            Hook(path.Hold, OnPathControlPropertyChanged, subscribe);
            Hook(path.Type, OnPathControlPropertyChanged, subscribe);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The tab index is stored in the shared iDPMCommonModel so Resubscribe can restore it. Any
        /// exception is logged and swallowed, which skips the remaining reset steps.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                // A null target only detaches the current tab's selection-manager handlers.
                TabChangedHelper(this.pouTabContentManager.currentTab, null);
                Unsubscribe();
                ResetiDPMDefocusStates();
                ResetKeyerState();
                ResetPartitionStates();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reattaches the current tab first, then restores the saved index. If that index differs
        /// from the current one, WPF raises SelectionChanged, and OnTabSelectionChanged moves the
        /// handlers to the restored tab.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                TabChangedHelper(null, this.pouTabContentManager.currentTab);
                PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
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
        /// Moves the two selection-manager handlers from one tab to the other, with a null on
        /// either side skipping that half. It then queues a master-key and an assigned-list refresh
        /// so the page shows the new tab's state at once, without waiting for an event.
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
        /// Items that are not iDPMTabViewModel are ignored. The manager check covers a
        /// SelectionChanged that arrives before InitializeContentManager has created the manager.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;
            iDPMTabViewModel selectedTabContent = selector.SelectedItem as iDPMTabViewModel;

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

        void OnExecuteParamGroupSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            iDPMDefocusParamGroupBaseModel paramGroup = e.Parameter as iDPMDefocusParamGroupBaseModel;

            // With MasterParam at Curve, knob and keypad values go to the path controls.
            ViewModel.MasterParam = paramGroup.Type;
        }

        /// <summary>
        /// The clicked mode model writes its own value to each assigned item.
        /// </summary>
        void OnExecuteModeCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            iDPMDefocusModeModel mode = e.Parameter as iDPMDefocusModeModel;
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                mode.SetValue(item);
            }
        }

        void OnExecuteNAMMatteCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                ViewModel.NAMMatteChkBox.SetValue(item);
            }
        }

        /// <summary>
        /// The PID comes from the helper's table for the clicked control. Hold is a toggle: a
        /// checked button sends false and an unchecked one sends true. The three path types send
        /// their mapped type value. Any other type leaves the value null.
        /// </summary>
        void OnExecutePathControlSelect(Object sender, ExecutedRoutedEventArgs e)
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
            // A null dataType means a plain set rather than a reset to default.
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
        /// Each item applies the value through the view model's helper, which holds the path PID
        /// and type tables.
        /// </summary>
        void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }

        /// <summary>
        /// With Curve as the master parameter, every value goes to the path controls. Otherwise
        /// each assigned item is written by its DID. If an exception occurs partway through the
        /// loop, earlier items keep the new value, later ones are not written, and the failure is
        /// logged with the PID, value and type.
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
        /// Reads the master key again from the current tab instead of from the sender.
        /// </summary>
        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
        }

        /// <summary>
        /// Sends the live assigned list of the current tab.
        /// </summary>
        void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnDefocusModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The effect state shown for the assigned list includes the defocus mode.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateDefocusModeMessage(this));
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        /// <summary>
        /// Amount, aspect and NAM ratio all share this single refresh message.
        /// </summary>
        void OnDefocusParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateDefocusParamMessage(this));
        }

        void OnNAMMatteParamPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateNAMMatteParamMessage(this));
        }

        void OnNAMMattePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateNAMMatteChkBoxMessage(this));
        }

        /// <summary>
        /// Fires for any of the five hooked path properties: bias, continuity, tension, hold and
        /// type.
        /// </summary>
        void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreatePathControlMessage(this));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter casts, so a model of any other type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            protected set { viewModel = (iDPMDefocus_ViewModel)value; }
            get { return viewModel; }
        }

        public iDPMDefocus_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// Returns the selection manager's own list, not a copy, so every loop that iterates it
        /// sees the assignment as it stands at that moment.
        /// </summary>
        private List<iDPMMECommonModel> SelectedItems
        {
            get { return this.pouTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #endregion
    }
}
