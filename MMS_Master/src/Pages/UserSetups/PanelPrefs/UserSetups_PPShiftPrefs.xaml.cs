/*
 * Shift preferences page. The view model holds the selected row index (IsSelectME), the ticked bus
 * DIDs (AssignedBuses) and the select-all state. Clicks change that state and queue a bus refresh.
 * Latch writes go to the frame's bus and aux properties. Their change notifications, and the
 * window model's PanelType changes, come back as messages built by the factory and placed on the
 * UI updater's queue, which applies them later. Handlers are attached on the first load or on
 * Resubscribe and detached in CleanUpResources, so each attach needs one matching detach.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using UIShared.UIUpdate;
using LM = LogNut.LogManager;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Shift preferences: the operator picks an ME row (or the local aux row), ticks its buses and
    /// sets their panel latch mode (manual or auto). The switcher's answer refreshes the labels
    /// through queued messages.
    /// </summary>
    public partial class UserSetups_PPShiftPrefs : PageBase
    {
        private UserSetups_PPShiftPrefs_ViewModel _viewModel;
        private ShiftPrefsUpdateUIMessageFactory _uiUpdateMessageFactory = new ShiftPrefsUpdateUIMessageFactory();

        public UserSetups_PPShiftPrefs()
        {
            try
            {
                DataContext = new UserSetups_PPShiftPrefs_ViewModel();
                _viewModel = UserSetups_PPShiftPrefs_ViewModel.Instance;

                // DataContext is set before InitializeComponent, so bindings resolve against it
                // from the start. A failure here is only logged, which can leave the page without
                // its content.
                InitializeComponent();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        /// <summary>
        /// PageModel and ViewModel share one field. Assigning a model of another type through the
        /// setter throws an InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (UserSetups_PPShiftPrefs_ViewModel)value; }
        }

        public UserSetups_PPShiftPrefs_ViewModel ViewModel
        {
            get { return this._viewModel; }
        }

        #region --- Override Methods ---

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Subscribe(true);
                // The handler removes itself after attaching, so a later Loaded event won't attach
                // the handlers a second time; reattaching goes through Resubscribe.
                Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Handlers are detached before base cleanup so the frame properties no longer hold
                // this page.
                Subscribe(false);
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        public override void Resubscribe()
        {
            try
            {
                // Each call adds the handlers again without removing any. Call it only after
                // CleanUpResources, or every change will be queued twice.
                Subscribe(true);
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        #endregion

        #region --- Control Event Handlers ---

        private void OnMESelectClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group btn = sender as Parameter_Group.MMS_Parameter_Group;
                // The group's Tag must be the boxed int row index. Any other sender or tag throws,
                // and the catch only logs it.
                ViewModel.IsSelectME = (int)btn.Tag;
                // The buses are ticked again for the new row.
                ViewModel.AssignedBuses.Clear();
                // Index 0 asks for a refresh of the whole new row.
                OnUpdateBuses(0);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        private void OnLocalAuxClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.IsSelectME = ViewModel.LocalAuxIndex;
                ViewModel.AssignedBuses.Clear();
                OnUpdateBuses(0);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// A bus tick (ME rows only); the checkbox Tag is the 1-based bus number.
        /// </summary>
        private void OnBusSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ticks apply only to an ME row. Any index at or past the row count is ignored
                // here, and the local aux must lie there for SetPanelLatchMode to reach its
                // branch.
                if (ViewModel.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
                {
                    MMS_Master.CustomControls.MMS_Check_Box btn = sender as MMS_Master.CustomControls.MMS_Check_Box;
                    // The Tag is one-based: a tag of 3 gives busIndex 2, the third entry of the
                    // row's Bus list.
                    int busIndex = (int)btn.Tag - 1;
                    E_DID did = (SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus[busIndex] as DeviceBase).DID;
                    // Toggle by DID: a present key is removed, an absent one is added. Only the
                    // presence of the key matters.
                    if (ViewModel.AssignedBuses.ContainsKey(did))
                        ViewModel.AssignedBuses.Remove(did);
                    else
                        ViewModel.AssignedBuses.Add(did, true);
                    OnUpdateBuses(busIndex);
                }
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Select all ticks every bus of the selected ME row, or clears them.
        /// </summary>
        private void OnSelectAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ViewModel.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
                {
                    MMS_Master.CustomControls.MMS_Check_Box btn = sender as MMS_Master.CustomControls.MMS_Check_Box;
                    ViewModel.IsSelectAllChecked = !btn.IsChecked.Value;
                    // Clearing first means selecting all starts from an empty set and deselecting
                    // leaves nothing ticked.
                    ViewModel.AssignedBuses.Clear();
                    if (ViewModel.IsSelectAllChecked)
                    {
                        foreach (SurfaceMEBus bus in SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus)
                            ViewModel.AssignedBuses.Add((bus as DeviceBase).DID, true);
                    }
                    OnUpdateBuses(0);
                }
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        private void OnManualLatchClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetPanelLatchMode(eLatchMode.kManualLatch);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        private void OnAutoLatchClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetPanelLatchMode(eLatchMode.kAutoLatch);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        #endregion

        #region --- Helpers ---

        /// <summary>
        /// Writes the latch mode to the ticked buses of the selected ME row, or to the local aux.
        /// The labels change when the switcher answers.
        /// </summary>
        private void SetPanelLatchMode(eLatchMode mode)
        {
            // Only the ticked buses of an ME row are written, so with nothing ticked nothing
            // changes. The local aux ignores AssignedBuses, and any other index writes nothing.
            if (ViewModel.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
            {
                foreach (SurfaceMEBus bus in SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus)
                {
                    if (ViewModel.AssignedBuses.ContainsKey((bus as DeviceBase).DID))
                        bus.PanelLatchMode.Property = Convert.ToInt16(mode);
                }
            }
            else if (ViewModel.IsSelectME.Equals(ViewModel.LocalAuxIndex))
            {
                SystemResources.Frame.SurfaceAux.PanelLatchMode.Property = Convert.ToInt16(mode);
            }
        }

        private void OnUpdateBuses(int index)
        {
            // The refresh is queued for the UI updater rather than applied here.
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateBusMessage(this, index));
        }

        #endregion

        #region --- Subscriptions ---

        private void Subscribe(bool attach)
        {
            // Every bus of every ME row is watched, not just the selected row, so latch changes
            // anywhere queue messages.
            for (int mIndex = 0; mIndex < SystemResources.Frame.SurfaceMEBuses.Count; mIndex++)
            {
                foreach (SurfaceMEBus bus in SystemResources.Frame.SurfaceMEBuses[mIndex].Bus)
                {
                    INotifyPropertyChanged latch = bus.PanelLatchMode as INotifyPropertyChanged;
                    if (attach)
                        latch.PropertyChanged += OnUpdateSurfaceMEBuses;
                    else
                        latch.PropertyChanged -= OnUpdateSurfaceMEBuses;
                }
            }

            INotifyPropertyChanged auxLatch = SystemResources.Frame.SurfaceAux.PanelLatchMode as INotifyPropertyChanged;
            MMS_Window_Model model = MMS_Window_Model.GetInstance();
            if (attach)
            {
                auxLatch.PropertyChanged += OnUpdateSurfaceAux;
                model.PropertyChanged += OnSystemModelPropertyChanged;
                // The null sender pushes the current panel type once at attach time, without
                // waiting for a change.
                OnSystemModelPropertyChanged(null, new PropertyChangedEventArgs("PanelType"));
            }
            else
            {
                auxLatch.PropertyChanged -= OnUpdateSurfaceAux;
                model.PropertyChanged -= OnSystemModelPropertyChanged;
            }
        }

        /// <summary>
        /// The DID of the changed bus carries the ME and bus numbers.
        /// </summary>
        private void OnUpdateSurfaceMEBuses(object sender, PropertyChangedEventArgs e)
        {
            IProperty property = sender as IProperty;
            // Senders that are not an IProperty are ignored. The DID, cast to int, becomes the
            // message index.
            if (property != null)
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMEShiftPrefMessage(this, (int)property.DID));
        }

        private void OnUpdateSurfaceAux(object sender, PropertyChangedEventArgs e)
        {
            IProperty property = sender as IProperty;
            if (property != null)
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateAuxShiftPrefMessage(this, (int)property.DID));
        }

        private void OnSystemModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property of the window model are ignored.
            if (e.PropertyName.Equals("PanelType"))
                UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdatE_PanelTypeMessage(this));
        }

        #endregion
    }
}
