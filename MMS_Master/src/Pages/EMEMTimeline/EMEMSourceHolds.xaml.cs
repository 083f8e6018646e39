/*
 * Shows and sets the source holds of ME buses and aux buses. Resubscribe attaches change handlers
 * to each ME enable, keyer hold, keyer avatar, background hold and aux hold, then refreshes the
 * view model. CleanUpResources detaches the same handlers. A change queues a UI update message. A
 * click writes the negated toggle state to the hold property, so the toggle changes only when the
 * resulting property change is reported back.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// EMEM source holds: one hold toggle per background and keyer of every ME, and one per aux
    /// bus. A click writes the toggled hold to the switcher; the switcher's answer refreshes the
    /// toggles through queued messages.
    /// </summary>
    public partial class EMEMSourceHolds : PageBase
    {
        /// <summary>
        /// Same singleton as the data context; PageModel reads and writes this field.
        /// </summary>
        private EMEMSourceHolds_ViewModel _viewModel;
        private SourceHoldUpdateUIMessageFactory _uiUpdateMessageFactory = new SourceHoldUpdateUIMessageFactory();

        public EMEMSourceHolds()
        {
            try
            {
                DataContext = EMEMSourceHolds_ViewModel.Instance;
                _viewModel = EMEMSourceHolds_ViewModel.Instance;

                InitializeComponent();

                // Handlers are attached after InitializeComponent. Each call adds them again, so
                // calling Resubscribe twice without CleanUpResources between would queue two
                // messages per change.
                Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            // The cast throws InvalidCastException for any model of another type.
            protected set { _viewModel = (EMEMSourceHolds_ViewModel)value; }
        }

        public EMEMSourceHolds_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        #region Subscriptions

        public override void Resubscribe()
        {
            try
            {
                Subscribe(true);
                // The refresh runs after attaching, so changes arriving during or after it still
                // queue updates.
                ViewModel.UpdateKeyer();
                ViewModel.UpdateBkgd();
                ViewModel.UpdateAuxBus(0);
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                Subscribe(false);
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Attaches (or detaches) the handlers of every hold, keyer avatar and ME enable.
        /// </summary>
        private void Subscribe(bool attach)
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                // A change to an ME's enable refreshes both the keyer rows and the background
                // rows.
                Attach(me.IsEnabled, OnKeyerPropertyChanged, attach);
                Attach(me.IsEnabled, OnBkgdPropertyChanged, attach);
                foreach (var keyer in me.Keyers)
                {
                    Attach(keyer.SourceHold, OnKeyerPropertyChanged, attach);
                    Attach(keyer.KeyerAvatar, OnKeyerPropertyChanged, attach);
                }
                foreach (var bkgd in me.Bkgds)
                    Attach(bkgd.SourceHold, OnBkgdPropertyChanged, attach);
            }
            foreach (AuxVVK aux in SystemResources.Frame.AuxVVKs)
                Attach(aux.SourceHold, OnAuxPropertyChanged, attach);
        }

        /// <summary>
        /// Values that do not implement INotifyPropertyChanged are skipped. Removing a handler that
        /// was never added has no effect.
        /// </summary>
        private static void Attach(object property, PropertyChangedEventHandler handler, bool attach)
        {
            INotifyPropertyChanged notifier = property as INotifyPropertyChanged;
            if (notifier == null)
                return;
            if (attach)
                notifier.PropertyChanged += handler;
            else
                notifier.PropertyChanged -= handler;
        }

        private void OnKeyerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateKeyerMessage(this));
        }

        private void OnBkgdPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateBkgdMessage(this));
        }

        private void OnAuxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IProperty property = sender as IProperty;
            int index = 0;
            if (property != null)
                index = Array.FindIndex(SystemResources.Frame.AuxVVKs, aux => aux.SourceHold == property);
            UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateAuxBusesMessage(this, index));
        }

        #endregion

        #region Clicks

        /// <summary>
        /// An ME hold: buses 9 to 14 are the backgrounds, 1 to 8 the keyers.
        /// </summary>
        private void OnMESourceHoldClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the DataContext is not a SourceHoldModel, model is null, the next line
                // throws, and the catch logs it.
                SourceHoldModel model = (sender as FrameworkElement).DataContext as SourceHoldModel;
                MixEffectBase me = SystemResources.Frame.ME[model.MEIndex];
                // Worked mapping: bus 9 is Bkgds[0] and 14 is Bkgds[5]; bus 1 is Keyers[0] and 8
                // is Keyers[7]. Bus 0 gives index -1, which throws and is logged.
                if (model.BusIndex >= 9)
                    me.Bkgds[model.BusIndex - 9].SourceHold.Property = !model.IsChecked;
                else
                    me.Keyers[model.BusIndex - 1].SourceHold.Property = !model.IsChecked;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnAuxSourceHoldClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SourceHoldModel model = (sender as FrameworkElement).DataContext as SourceHoldModel;
                // Unlike ME buses, the aux BusIndex is used directly as a zero-based index into
                // AuxVVKs.
                SystemResources.Frame.AuxVVKs[model.BusIndex].SourceHold.Property = !model.IsChecked;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
    }
}
