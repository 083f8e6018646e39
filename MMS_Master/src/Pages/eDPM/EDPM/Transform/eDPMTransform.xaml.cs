/*
 * Runs the eDPM transform page: it edits the channels of the frame's first EDPM through two tabs,
 * one for the channel's DPM and one for its resizer. The constructor's order matters. It sets the
 * view model as DataContext, builds the XAML, creates the tab manager, subscribes, fills the knob
 * slots and only then picks the first resizer group. Channel state changes, master key changes and
 * assigned list changes are never applied on the spot; each becomes a message queued on UIUpdater,
 * which later calls the view model. Commands, the keypad and the knobs write to every item of the
 * current tab's assigned list. CleanUpResources and Resubscribe undo and redo the tab hookup and
 * the subscriptions as a pair.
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

namespace MMS_Master.Pages.eDPM.EDPM.Transform
{
    /// <summary>
    /// Interaction logic for eDPMTransform.xaml
    /// </summary>
    public partial class eDPMTransform : PageBase
    {
        #region Commands

        /// <summary>
        /// Owned by the page type. The handlers below read e.Parameter as the group model for
        /// ParamGrpSelect and as the check-box model for FrChkBox, and they apply the clear
        /// commands to every selected channel.
        /// </summary>
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMTransform));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMTransform));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMTransform));
        public static RoutedCommand FrChkBox = new RoutedCommand("FrChkBox", typeof(eDPMTransform));

        #endregion

        #region Members

        /// <summary>
        /// Created last in the constructor, once the knobs exist. It forwards entered values back
        /// to OnParamValueSet.
        /// </summary>
        DPMKnobKeypad knobKeypad;
        eDPMTransformUIUpdateMessageFactory uiUpdateMessageFactory = new eDPMTransformUIUpdateMessageFactory();
        eDPMTransform_ViewModel viewModel;
        /// <summary>
        /// Null until InitializeContentManager runs. Its currentTab decides which selection manager
        /// feeds SelectedItems and the master key messages.
        /// </summary>
        DPMTabManager<IMEResourceContent, eDPMTabViewModel> pouTabContentManager;

        /// <summary>
        /// Channel parameters shown by the resizer groups.
        /// </summary>
        static readonly E_PID[] ResizerPIDs =
        {
            E_PID.OE_RESIZER_TARGET_ROT_X, E_PID.OE_RESIZER_TARGET_ROT_Y, E_PID.OE_RESIZER_TARGET_ROT_Z,
            E_PID.OE_SKEW_XANGLE_XPOS, E_PID.OE_SKEW_YANGLE_YPOS,
            E_PID.OE_PERS_XPOS, E_PID.OE_PERS_YPOS, E_PID.OE_PERS_RATIO
        };

        #endregion

        #region Constructor

        public eDPMTransform()
        {
            viewModel = new eDPMTransform_ViewModel();
            // DataContext is set before InitializeComponent, so the XAML elements can bind to the
            // view model as soon as they are created.
            DataContext = viewModel;

            InitializeComponent();

            // This needs MEResourcesGrid and PouTabControl, which exist only after
            // InitializeComponent.
            InitializeContentManager();

            Subscribe();

            // The view model allocated five slots; Knob1 to Knob5 fill indexes 0 to 4, matching
            // the five knobs of its knob panel.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            // The first group is checked only now: checking a group sets up the knob controls,
            // which exist only after InitializeComponent.
            ViewModel.MasterParam = iDPMFrFeature.ResizerTgtRotate;

            // The keypad gets OnParamValueSet as its callback, so keypad entries go to the
            // selected channels.
            knobKeypad = new DPMKnobKeypad(this, "eDPMTransform", OnParamValueSet, "eDPM");
        }

        public void InitializeContentManager()
        {
            // Tab contents are placed into the grid's children collection.
            this.pouTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);

            // Both tab keys get their own new eDPM_Channel content.
            this.pouTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
            this.pouTabContentManager.Add(DPMContent.ResizerKeyer, new eDPM_Channel());
            // SelectionChanged does not report the tab that is already selected, so it is applied
            // by hand here.
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Subscriptions

        void Subscribe()
        {
            // The view model's areas subscribe first, then the system model, then the per-channel
            // states.
            ViewModel.Resubscribe();

            SubscribeToSystemModel();
            SubscribeToTransformProperties();
        }

        void Unsubscribe()
        {
            ViewModel.CleanUp();

            UnsubscribeToSystemModel();
            UnsubscribeToTransformProperties();
        }

        void SubscribeToTransformProperties()
        {
            // Each channel gets one background color hook plus eight resizer hooks, so four
            // channels mean 36 handlers. The "as" cast requires every State entry to implement
            // INotifyPropertyChanged; otherwise the += throws.
            foreach (eDPMChannel eDPMChannel in SystemResources.Frame.EDPM[0].Channel)
            {
                (eDPMChannel.State[E_PID.PC_DPM_STATUS1_FRTRCLMODE] as INotifyPropertyChanged).PropertyChanged += OnFrBkgdColorPropertyChanged;
                foreach (E_PID pid in ResizerPIDs)
                {
                    (eDPMChannel.State[pid] as INotifyPropertyChanged).PropertyChanged += OnResizerPropertyChanged;
                }
            }
        }

        void UnsubscribeToTransformProperties()
        {
            // Must mirror SubscribeToTransformProperties handler for handler.
            foreach (eDPMChannel eDPMChannel in SystemResources.Frame.EDPM[0].Channel)
            {
                (eDPMChannel.State[E_PID.PC_DPM_STATUS1_FRTRCLMODE] as INotifyPropertyChanged).PropertyChanged -= OnFrBkgdColorPropertyChanged;
                foreach (E_PID pid in ResizerPIDs)
                {
                    (eDPMChannel.State[pid] as INotifyPropertyChanged).PropertyChanged -= OnResizerPropertyChanged;
                }
            }
        }

        #endregion

        #region Overrides

        public override void CleanUpResources()
        {
            // Detaching from the current tab first stops master key and assigned list messages for
            // a page that is being torn down.
            TabChangedHelper(this.pouTabContentManager.currentTab, null);

            // persistent tab selection index
            eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;

            // The tab index is stored before unsubscribing, and the reset helpers run last, after
            // no handler can react to them.
            Unsubscribe();

            ReseteDPMTransformStates();

            ResetChannelStates();
        }

        public override void Resubscribe()
        {
            // Reattaching also queues a master key message and an assigned list message, so the
            // page catches up on changes made while it was away.
            TabChangedHelper(null, this.pouTabContentManager.currentTab);
            Subscribe();
        }

        #endregion

        #region Private

        /// <summary>
        /// Moves the two selection manager handlers from the old tab to the new one; either
        /// argument may be null. A non-null target also queues refreshes right away, because no
        /// change event would otherwise report its current state.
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
            Selector selector = sender as Selector;
            // The event args are not used, which lets InitializeContentManager call this with
            // null.
            eDPMTabViewModel selectedTabContent = selector.SelectedItem as eDPMTabViewModel;

            if (selectedTabContent != null)
            {
                // Skips selection events that arrive before InitializeContentManager has created
                // the manager.
                if (pouTabContentManager != null)
                {
                    // IsDPM is set before the tab swap queues its messages, so UpdateMasterKey
                    // later runs with the right tab. A resizer area model maps to ResizerKeyer;
                    // any other content maps to IDPMKeyer.
                    ViewModel.UpdateTabSelection(selectedTabContent is eDPMResizerKeyerAreaModel ? DPMContent.ResizerKeyer : DPMContent.IDPMKeyer);
                    // The manager's current tab is passed as the tab to detach from.
                    TabChangedHelper(pouTabContentManager.currentTab, selectedTabContent);
                    pouTabContentManager.ShowAsynchronous(selectedTabContent);
                }
            }
        }

        #endregion

        #region Command Handlers

        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // An empty assigned list does nothing.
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
            // Setting the same MasterParam again raises no change, so reselecting the checked
            // group has no effect.
            eDPMParamGroupBaseModel paramGroup = e.Parameter as eDPMParamGroupBaseModel;

            ViewModel.MasterParam = paramGroup.Type;
        }

        void OnExecuteFrChkBoxCmd(Object sender, ExecutedRoutedEventArgs e)
        {
            eDPMChkBoxBaseModel checkBox = e.Parameter as eDPMChkBoxBaseModel;

            // The check-box model writes its own value to each selected channel.
            foreach (eDPMBusCommonModel select in SelectedItems)
            {
                checkBox.SetValue(select);
            }
        }

        #endregion

        #region Knob Event Handlers

        /// <summary>
        /// Both knob handlers only forward to the keypad, which shares this logic with the other
        /// DPM pages.
        /// </summary>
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

        private void OnParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType = null)
        {
            try
            {
                // When dataType is given, value is ignored and the channel is reset to that type's
                // default. Otherwise value is written with the given set type.
                foreach (var select in SelectedItems)
                {
                    if (dataType == null)
                    {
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
                // The try wraps the whole loop, so one failing channel stops the writes to the
                // channels after it. The error is logged and not rethrown.
                LogManager.LogException("pid=" + pid + ",value=" + CsLib.StringLib.AsNonNullString(value) + ",dataType=" + CsLib.StringLib.AsNonNullString(dataType), ex);
            }
        }

        #endregion

        #region OnPropertyChanged

        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is ignored; the master key is read from the current tab when the message
            // is queued.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateMasterKeyMessage(this, pouTabContentManager.currentTab.selectionManager.MasterKey));
        }

        void OnAssignedListChanged(object sender, EventArgs e)
        {
            // SelectedItems is the current tab's assigned list.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems));
        }

        void OnFrBkgdColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This fires for a change on any channel. The message names no channel, and the view
            // model refreshes from its master key.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateFrBkgdColorMessage(this));
        }

        void OnResizerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateResizerMessage(this));
        }

        #endregion

        #region Properties

        public override PageModelBase PageModel
        {
            // Any model other than eDPMTransform_ViewModel throws InvalidCastException here.
            protected set { viewModel = (eDPMTransform_ViewModel)value; }
            get { return viewModel; }
        }

        public eDPMTransform_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        private List<eDPMBusCommonModel> SelectedItems
        {
            // Needs both pouTabContentManager and its currentTab to be non-null.
            get { return this.pouTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #endregion
    }
}
