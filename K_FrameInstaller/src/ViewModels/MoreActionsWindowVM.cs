using CsLib;
using K_FrameInstaller.Models;
using System.Windows;
using System.Windows.Input;

namespace K_FrameInstaller.ViewModels
{
    /// <summary>
    /// View model of the more-actions window of one device: the device's further details and the
    /// close button.
    /// </summary>
    internal class MoreActionsWindowVM : BaseViewModel
    {
        public MoreActionsWindowVM(DeviceModel device)
        {
            Device = device;
            CloseWindowBtnCmd = new RelayCommand(ExecuteCloseWindowBtnCmd);
        }

        public DeviceModel Device { get; private set; }

        public ICommand CloseWindowBtnCmd { get; private set; }

        private void ExecuteCloseWindowBtnCmd(object _obj)
        {
            foreach (Window window in Application.Current.MainWindow.OwnedWindows)
            {
                if (window is MoreActionsWindowView)
                {
                    window.Owner.Activate();
                    window.Close();
                    return;
                }
            }
        }
    }
}
