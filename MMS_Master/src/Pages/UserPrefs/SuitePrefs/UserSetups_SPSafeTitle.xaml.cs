/*
 * The page takes the shared view model instance as its DataContext. On load and on Resubscribe it
 * attaches PropertyChanged handlers to the safe area properties of every ME primary and secondary
 * partition and of the switched preview, and to the multi-preview and video aspect settings; it
 * then refreshes the whole view model. CleanUpResources detaches the same set. The handlers never
 * change the view model directly: each one queues an update method through Dispatcher.BeginInvoke,
 * so updates run later on the page's thread, in the order they were queued. Clicks either change
 * the view model's rows or write straight to a device property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// Safe title page: picks an ME (or the switched preview), the safe area of each partition and
    /// the parameter group the knobs adjust, and turns the safe area and crosshair on or off. The
    /// switcher's answers refresh the view model on the UI thread.
    /// </summary>
    public partial class UserSetups_SPSafeTitle : PageBase
    {
        private UserSetups_SPSafeArea_ViewModel _viewModel;

        public UserSetups_SPSafeTitle()
        {
            try
            {
                // Instance is shared, so the selected ME and the rows keep their state across page
                // objects. The PageModel setter only replaces this page's reference.
                _viewModel = UserSetups_SPSafeArea_ViewModel.Instance;
                DataContext = _viewModel;

                InitializeComponent();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (UserSetups_SPSafeArea_ViewModel)value; }
        }

        public UserSetups_SPSafeArea_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        #region Page

        /// <summary>
        /// The page subscribes before it refreshes, so a change that arrives between the two steps
        /// still queues its own update instead of being lost.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Subscribe(true);
                UpdateAll();
                // The handler removes itself, so a later Loaded event, such as the page entering
                // the visual tree again, does not attach the handlers a second time.
                Loaded -= OnLoaded;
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
                // Attaching is not guarded against repeats. Each Subscribe(true) therefore needs a
                // matching Subscribe(false), otherwise every change queues its update once per
                // attach.
                Subscribe(true);
                UpdateAll();
                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Detaching works with fresh method-group delegates, because delegates with the
                // same target and method compare equal, so -= removes the ones attached earlier.
                Subscribe(false);
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void UpdateAll()
        {
            ViewModel.UpdateIsEBUTitleEnabled();
            ViewModel.UpdateSWOptionReportList();
            ViewModel.UpdateSelectedME();
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// Eight properties per device. Attaching and detaching both use this one list, which keeps
        /// the two sides symmetric.
        /// </summary>
        private static IEnumerable<IProperty> SafeAreaProperties(SuiteProfileForDevice device)
        {
            return new[] { device.SafeAreaTop, device.SafeAreaBottom, device.SafeAreaLeft, device.SafeAreaRight,
                           device.SafeUserLineHorizontal, device.SafeUserLineVertical, device.SafeTitleOn, device.SafeUserLinesOn };
        }

        /// <summary>
        /// Only primaries also report MultiPvwMode. Secondaries and the switched preview report
        /// only the eight safe area properties.
        /// </summary>
        private void Subscribe(bool attach)
        {
            foreach (SuiteProfileForDevice device in SystemResources.Frame.MEPartitionPrimaries)
            {
                foreach (IProperty property in SafeAreaProperties(device))
                    Attach(property, OnPriPropertyChanged, attach);
                Attach(device.MultiPvwMode, OnMultiPvwPropertyChanged, attach);
            }
            foreach (SuiteProfileForDevice device in SystemResources.Frame.MEPartitionSecondaries)
            {
                foreach (IProperty property in SafeAreaProperties(device))
                    Attach(property, OnSecPropertyChanged, attach);
            }
            foreach (IProperty property in SafeAreaProperties(SystemResources.Frame.SwPvw))
                Attach(property, OnSwPvwPropertyChanged, attach);
            Attach(SystemResources.Frame.Sys_Global.MultiPvwOptionAvailable, OnMultiPvwPropertyChanged, attach);
            Attach(SystemResources.Frame.SystemConfig.VideoAspect, OnVideoAspectPropertyChanged, attach);
        }

        private static void Attach(IProperty property, PropertyChangedEventHandler handler, bool attach)
        {
            INotifyPropertyChanged notifier = property as INotifyPropertyChanged;
            // A property that does not implement INotifyPropertyChanged is skipped without any
            // error, and its changes never refresh the page.
            if (notifier == null)
                return;
            if (attach)
                notifier.PropertyChanged += handler;
            else
                notifier.PropertyChanged -= handler;
        }

        private void OnPriPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender and event arguments are ignored: a change on any ME's primary queues the
            // full primary refresh, and five changes queue five refreshes.
            Dispatcher.BeginInvoke(new Action(ViewModel.UpdateMEPriProperties));
        }

        private void OnSecPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(ViewModel.UpdateMESecProperties));
        }

        private void OnSwPvwPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(ViewModel.UpdateSwPvwProperties));
        }

        private void OnMultiPvwPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(ViewModel.UpdateMultiPvw));
        }

        private void OnVideoAspectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(ViewModel.UpdateIsEBUTitleEnabled));
        }

        #endregion

        #region Clicks

        private void OnMESelectClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender without an MEModel DataContext throws a NullReferenceException here; it
                // is caught and logged, and the selection stays as it was.
                MEModel model = (sender as FrameworkElement).DataContext as MEModel;
                ViewModel.SelectedME = model.MEIndex;
                ViewModel.UpdateSelectedME();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A safe area choice of one partition (the button's Tag names the E_SelectedSafeArea).
        /// </summary>
        private void OnSafeAreaTypeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement element = sender as FrameworkElement;
                SafeAreaModel model = element.DataContext as SafeAreaModel;
                // The Tag must parse as an E_SelectedSafeArea member name or number. For example,
                // "Action" gives E_SelectedSafeArea.Action. Any other text makes Enum.Parse throw,
                // which is logged, and nothing changes.
                E_SelectedSafeArea type = (E_SelectedSafeArea)Enum.Parse(typeof(E_SelectedSafeArea), element.Tag.ToString());
                // SelectedME must be a valid index into MEListModel, the switched preview row
                // included, or the indexer throws before any value is written.
                if (model.Index == 0)
                    ViewModel.MEListModel[ViewModel.SelectedME].SelectedSafeAreaPri = type;
                else
                    ViewModel.MEListModel[ViewModel.SelectedME].SelectedSafeAreaSec = type;
                ViewModel.UpdateSelectedSafeArea(model.Index);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnSafeAreaParamClick(object sender, RoutedEventArgs e)
        {
            SelectParamGroup(sender, E_SelectedParamGroup.PriSafeArea, E_SelectedParamGroup.SecSafeArea);
        }

        private void OnCrosshairParamClick(object sender, RoutedEventArgs e)
        {
            SelectParamGroup(sender, E_SelectedParamGroup.PriCrosshair, E_SelectedParamGroup.SecCrosshair);
        }

        private void SelectParamGroup(object sender, E_SelectedParamGroup pri, E_SelectedParamGroup sec)
        {
            try
            {
                SafeAreaModel model = (sender as FrameworkElement).DataContext as SafeAreaModel;
                // Example: the safe area parameter button on the model with Index 1 passes
                // (int)E_SelectedParamGroup.SecSafeArea.
                ViewModel.UpdateSelectedParamGroup((int)(model.Index == 0 ? pri : sec));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnSafeAreaOnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SafeAreaModel model = (sender as FrameworkElement).DataContext as SafeAreaModel;
                // Sends the opposite of what the model shows. The model itself follows only once
                // the device's change comes back through OnPriPropertyChanged,
                // OnSecPropertyChanged or OnSwPvwPropertyChanged.
                GetPartition(model.Index).SafeTitleOn.Property = !model.SafeAreaOn;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnCrosshairOnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SafeAreaModel model = (sender as FrameworkElement).DataContext as SafeAreaModel;
                GetPartition(model.Index).SafeUserLinesOn.Property = !model.CrosshairOn;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The device of a partition of the selected ME; past the MEs the switched preview.
        /// </summary>
        private SuiteProfileForDevice GetPartition(int index)
        {
            // Example: with 3 MEs, SelectedME 3 returns SwPvw for either index, while SelectedME 1
            // with index 1 returns MEPartitionSecondaries[1].
            if (ViewModel.SelectedME >= SystemResources.Frame.ME.Count)
                return SystemResources.Frame.SwPvw;
            return index == 0
                ? SystemResources.Frame.MEPartitionPrimaries[ViewModel.SelectedME]
                : SystemResources.Frame.MEPartitionSecondaries[ViewModel.SelectedME];
        }

        #endregion
    }
}
