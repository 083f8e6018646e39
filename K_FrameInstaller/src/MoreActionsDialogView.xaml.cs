using System.Windows;
using System.Windows.Controls;
using K_FrameInstaller.ViewModels;
using K_FrameInstaller.Models;

namespace K_FrameInstaller
{
    /// <summary>
    /// Interaction logic for MoreActionsWindowView.xaml
    /// </summary>
    public partial class MoreActionsWindowView : Window
    {
        //Storing view model in here for testing purpose
        private MoreActionsWindowVM viewModel;
     

        /// <summary>
        /// Construct an MoreActionsWindowView, need a view model for data handling
        /// </summary>
        /// <param name="selectedDevice"></param>
        public MoreActionsWindowView( DeviceModel selectedDevice )
        {
            // The view model is given the selected device before InitializeComponent, so the
            // bindings see it from the start.
            DataContext = new MoreActionsWindowVM(selectedDevice);
            viewModel = DataContext as MoreActionsWindowVM;
           InitializeComponent();
        }  
     
    }
}
