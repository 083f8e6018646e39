/*
 * Backs the exit confirmation dialog with two commands: confirming shuts down the whole WPF
 * application, while cancelling closes the dialog and gives focus back to the window that owns it.
 */
using System.Windows;
using System.Windows.Input;
using CsLib;

namespace K_FrameInstaller.ViewModels
{
    internal class ExitConfirmDialogVM : BaseViewModel
    {
        public ExitConfirmDialogVM()
        {
            InitializeCommands();
        }

        public ICommand YesExitButtonCmd { get; private set; }
        public ICommand CancelExitButtonCmd { get; private set; }

        private void InitializeCommands()
        {
            YesExitButtonCmd = new RelayCommand(ExecuteYesExitButtonCmd);
            CancelExitButtonCmd = new RelayCommand(ExecuteCancelExitButtonCmd);
        }
        private void ExecuteYesExitButtonCmd(object _obj)
        {
            Application.Current.Shutdown();
        }
        private void ExecuteCancelExitButtonCmd(object _obj)
        {
            // Only windows owned by the main window are scanned, and each matching dialog
            // reactivates its owner before it closes.
            foreach (Window window in Application.Current.MainWindow.OwnedWindows)
            {
                if (window is ExitConfirmDialogView)
                {
                    window.Owner.Activate();
                    window.Close();
                }
            }
        }
    }
}
