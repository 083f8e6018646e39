/*
 * Code-behind of the film look page. It connects the page's knobs, tabs and commands to the
 * selected eDPM channels, and pushes device changes back to the screen as queued UI messages. The
 * tab manager holds the channel selection: the current tab's selection manager supplies the master
 * key and the assigned list. Switching tabs moves this page's handlers to the new tab and queues a
 * refresh. Knob and keypad input goes through DPMKnobKeypad to OnParamValueSet, which writes to
 * every assigned channel. Subscriptions made in the constructor and in Resubscribe are undone in
 * CleanUpResources, so those calls must pair up.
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
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.FilmLook
{
    /// <summary>
    /// Interaction logic for eDPMFilmLook.xaml
    /// </summary>
    public partial class eDPMFilmLook : PageBase
    {
        #region Commands

        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMFilmLook));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMFilmLook));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMFilmLook));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(eDPMFilmLook));

        #endregion

        #region Members

        DPMKnobKeypad knobKeypad;
        eDPMFilmLookUIUpdateMessageFactory uiUpdateMessageFactory = new eDPMFilmLookUIUpdateMessageFactory();
        eDPMFilmLook_ViewModel viewModel;
        DPMTabManager<IMEResourceContent, eDPMTabViewModel> pouTabContentManager;

        #endregion

        #region Constructor

        public eDPMFilmLook()
        {
            // The view model becomes the DataContext before InitializeComponent, so XAML bindings
            // resolve against it from the start. The tab manager and knob slots are set up
            // afterwards because they use elements the XAML creates.
            viewModel = new eDPMFilmLook_ViewModel();
            DataContext = viewModel;

            InitializeComponent();

            InitializeContentManager();

            Subscribe();

            // Registers the five XAML knobs with the page model by slot index.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            // The keypad is given OnParamValueSet as the write-back for knob and keypad entries.
            knobKeypad = new DPMKnobKeypad(this, "eDPMFilmLook", OnParamValueSet, "eDPM");
        }

        public void InitializeContentManager()
        {
            // The manager places tab content in the children of MEResourcesGrid.
            this.pouTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);

            this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
            // SelectionChanged does not report the tab that is already selected, so it is applied
            // by hand here.
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Subscriptions

        void Subscribe()
        {
            ViewModel.Resubscribe();

            SubscribeToSystemModel();
            SubscribeToFilmLookProperties();
        }

        void Unsubscribe()
        {
            ViewModel.CleanUp();

            UnsubscribeToSystemModel();
            UnsubscribeToFilmLookProperties();
        }

        void SubscribeToFilmLookProperties()
        {
            // Listens to the blur path controls of every channel of the first eDPM, not only the
            // selected ones, so a change on any channel queues a path refresh.
            foreach (eDPMChannel eDPMChannel in SystemResources.Frame.EDPM[0].Channel)
            {
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged += OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged += OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged += OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged += OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged += OnPathControlPropertyChanged;
            }
        }

        void UnsubscribeToFilmLookProperties()
        {
            // Must mirror SubscribeToFilmLookProperties handler for handler.
            foreach (eDPMChannel eDPMChannel in SystemResources.Frame.EDPM[0].Channel)
            {
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged -= OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged -= OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged -= OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged -= OnPathControlPropertyChanged;
                (eDPMChannel.DPM.BlurPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged -= OnPathControlPropertyChanged;
            }
        }

        #endregion

        #region Overrides

        public override void CleanUpResources()
        {
            // Detaches the page from the current tab without queueing a refresh.
            TabChangedHelper(this.pouTabContentManager.currentTab, null);

            // persistent tab selection index
            eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;

            Unsubscribe();

            ReseteDPMFilmLookStates();

            ResetChannelStates();
        }

        public override void Resubscribe()
        {
            // Reattaches to the same tab and queues master key and assigned list refreshes, so the
            // page shows the current state.
            TabChangedHelper(null, this.pouTabContentManager.currentTab);
            Subscribe();
        }

        #endregion

        #region Private

        /// <summary>
        /// Moves the master key and assigned list handlers from one tab's selection manager to
        /// another's; either side may be null. A new tab immediately queues both refreshes with
        /// that tab's current values, so the page does not wait for the next selection change.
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
            // The event arguments are not read, so the constructor can pass null. The sender must
            // be a Selector, or the next line throws.
            Selector selector = sender as Selector;
            eDPMTabViewModel selectedTabContent = selector.SelectedItem as eDPMTabViewModel;

            if (selectedTabContent != null)
            {
                // Skips the work while the tab manager has not been created yet.
                if (pouTabContentManager != null)
                {
                    // The handlers move before the new content is shown.
                    TabChangedHelper(pouTabContentManager.currentTab, selectedTabContent);
                    pouTabContentManager.ShowAsynchronous(selectedTabContent);
                }
            }
        }

        #endregion

        #region Command Handlers

        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // Acts on every channel in the current tab's assigned list.
            foreach (var eDPMBusCommonModel in SelectedItems)
            {
                eDPMBusCommonModel.ClearAll();
            }
        }

        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var eDPMBusCommonModel in SelectedItems)
            {
                eDPMBusCommonModel.ClearXForm();
            }
        }

        void OnExecuteParamGroupSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            eDPMParamGroupBaseModel paramGroup = e.Parameter as eDPMParamGroupBaseModel;

            // The command parameter must be a parameter group; its Type becomes the view model's
            // MasterParam.
            ViewModel.MasterParam = paramGroup.Type;
        }

        void OnExecutePathControlSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            eDPMPathControlModel model = e.Parameter as eDPMPathControlModel;
            // The PID is looked up in the helper's table by the button's path feature.
            E_PID pid = ViewModel.eDPMHelper.PathControlPIDDic[model.Type];

            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    // Path hold toggles: the value written is the opposite of the button's shown
                    // state. The other path features write the path type mapped to them.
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

        void SetPathControl(E_PID pid, object value, Type dataType)
        {
            // Each assigned channel applies the path write through the view model's helper.
            foreach (eDPMBusCommonModel select in SelectedItems)
            {
                select.SetPathControl(ViewModel.eDPMHelper, pid, value, dataType);
            }
        }

        private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null)
        {
            try
            {
                // The curve group's knobs are bound to the blur path controls.
                if (this.ViewModel.MasterParam == E_ParamType.Curve)
                {
                    // Path writes skip CPLHelper and go to every assigned channel through
                    // SetPathControl; the set type is not used.
                    SetPathControl(pid, value, dataType);
                    return;
                }
                // An exception from any channel ends the loop, so channels after it in the list
                // are not written. The exception is logged with the pid, value and dataType and is
                // not rethrown.
                foreach (var select in SelectedItems)
                {
                    if (dataType == null)
                    {
                        // A normal value is written to the channel's DID with the set type the
                        // caller gave.
                        CPLHelper.SetProperty(pid, select.DID, value, type);
                    }
                    else
                    {
                        // A dot entered on the keypad resets the channel to the type's default.
                        CPLHelper.SetDefaultProperty(dataType, pid, select.DID);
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

        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the selection manager queues a master key refresh, whichever
            // property it names. The refresh uses the current tab's key at the time of the event.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
        }

        void OnAssignedListChanged(object sender, EventArgs e)
        {
            // Captures the current tab's assigned list reference for the queued effect refresh.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change to any watched path property queues one more path refresh message.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreatePathControlMessage(this));
        }

        #endregion

        #region Properties

        public override PageModelBase PageModel
        {
            // The setter casts, so assigning any other PageModelBase throws InvalidCastException.
            protected set { viewModel = (eDPMFilmLook_ViewModel)value; }
            get { return viewModel; }
        }

        public eDPMFilmLook_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        private List<eDPMBusCommonModel> SelectedItems
        {
            // Follows the current tab, so commands and knob writes always act on the channels
            // assigned there.
            get { return this.pouTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #endregion
    }
}
