/*
 * Turns clicks on a tab's channel items into either an activation toggle or an assignment to the
 * tab's selection. Each click reads the item's model from the clicked element's Tag and hands it
 * to a ClickManager, together with OnItemActivate and OnItemAssign as its two callbacks. Both
 * callbacks log and swallow their own exceptions, so one failing item does not end the click
 * handling.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.eDPM.Common
{
    /// <summary>
    /// The channel items of one eDPM tab. A single click assigns an activated item to the tab's
    /// selection; a double click toggles its activation.
    /// </summary>
    public partial class eDPM_Channel : UserControl, IMEResourceContent, INotifyPropertyChanged
    {
        private UIShared.ViewModel.ModelBase viewModel;

        /// <summary>
        /// Kept as a field so that successive clicks on any item reach the same manager instance.
        /// </summary>
        private CustomControls.ClickManager<eDPMBusCommonModel> clickManager = new CustomControls.ClickManager<eDPMBusCommonModel>();

        public UIShared.ViewModel.ModelBase ViewModel
        {
            get { return this.viewModel; }
            set
            {
                // Compares references, so ViewModel is raised only when a different object is set.
                if (this.viewModel != value)
                {
                    this.viewModel = value;
                    OnPropertyChanged("ViewModel");
                }
            }
        }

        public eDPM_Channel()
        {
            InitializeComponent();
        }

        private void OnItemSingleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FrameworkElement thisElement = sender as FrameworkElement;
                // Tag must hold the item's eDPMBusCommonModel; any other value reaches the manager
                // as null.
                eDPMBusCommonModel model = thisElement.Tag as eDPMBusCommonModel;

                clickManager.DoubleClickIfValid(model, OnItemActivate, OnItemAssign);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Unlike the two callbacks, this rethrows after logging, so a failure here still
                // reaches the event's caller.
                throw;
            }
        }

        protected void OnItemActivate(eDPMBusCommonModel model)
        {
            try
            {
                // Flips the current state: an activated item is deactivated, and the reverse.
                model.SetEnableInternal(!model.IsActivated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnItemAssign(eDPMBusCommonModel model)
        {
            try
            {
                // Only activated items can be assigned. The tab view model is POUCanvas's
                // DataContext.
                if (model.IsActivated)
                {
                    eDPMTabViewModel tab = POUCanvas.DataContext as eDPMTabViewModel;
                    tab.AssignItem(model);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
