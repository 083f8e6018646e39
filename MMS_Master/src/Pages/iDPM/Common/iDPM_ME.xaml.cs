/*
 * Code-behind for a user control showing ME items, which turns clicks on an item into either
 * toggling its activation or assigning it to the tab's view model. The click handler reads the
 * item model from the clicked element's Tag and passes it to a ClickManager along with the
 * activate and assign callbacks. Assigning only happens for an activated item and goes through the
 * iDPMTabViewModel set as POUCanvas's DataContext, not through the ViewModel property.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// iDPM user control for common usage.
    /// </summary>
    public partial class iDPM_ME : UserControl,IMEResourceContent,INotifyPropertyChanged
    {
        private UIShared.ViewModel.ModelBase viewModel;

        /// <summary>
        /// One click manager per control, shared by every item this control shows.
        /// </summary>
        private CustomControls.ClickManager<iDPMMECommonModel> clickManager = new CustomControls.ClickManager<iDPMMECommonModel>();

        public UIShared.ViewModel.ModelBase ViewModel
        {
            get { return this.viewModel; }
            set 
            {
                if (this.viewModel != value)
                {
                    this.viewModel = value;
                    OnPropertyChanged("ViewModel");
                }
            }
        }

        public iDPM_ME()
        {
            InitializeComponent();
        }

        private void OnItemSingleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FrameworkElement thisElement = sender as FrameworkElement;
                iDPMMECommonModel model = thisElement.Tag as iDPMMECommonModel;

                // The ClickManager decides whether the activate or the assign callback runs for
                // this click.
                clickManager.DoubleClickIfValid(model, OnMEItemActivate, OnMEItemAssign);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Unlike the two callbacks, which only log, this handler rethrows after logging.
                throw;
            }
        }

        protected void OnMEItemActivate(iDPMMECommonModel model)
        {
            try
            {
                // Flips the item's current activation state.
                model.SetEnableInternal(!model.IsActivated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnMEItemAssign(iDPMMECommonModel model)
        {
            try
            {
                // Clicks on an item that is not activated are ignored.
                if (model.IsActivated)
                {
                    // The view model comes from the canvas's DataContext through an "as" cast.
                    iDPMTabViewModel viewModel = POUCanvas.DataContext as iDPMTabViewModel;
                    viewModel.AssignItem(model);
                }
            }
            catch (System.Exception ex)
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
