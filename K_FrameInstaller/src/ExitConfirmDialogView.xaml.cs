using K_FrameInstaller.Models;
using K_FrameInstaller.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace K_FrameInstaller
{
    /// <summary>
    /// Interaction logic for ExitConfirmDialog.xaml
    /// </summary>
    public partial class ExitConfirmDialogView : Window
    {
        //Storing view model in here for testing purpose
        private ExitConfirmDialogVM viewModel;

        public ExitConfirmDialogView()
        {
            // The view model is set before InitializeComponent so the buttons' bindings resolve as
            // soon as they are created.
            DataContext = new ExitConfirmDialogVM();
            viewModel = DataContext as ExitConfirmDialogVM;
            InitializeComponent();

        }

    }
}
