/*
 * View model for the device control page that exposes whether its tabs are visible, with a static
 * Instance that returns the most recently constructed object.
 */
using UIShared;


using System.Windows;

namespace MMS_Master.Pages.DevicePages
{
    public class Devices_Control_BaseVM : PageModelBase
    {
        private static Devices_Control_BaseVM _instance;

        private Visibility displayTabs = Visibility.Visible;

        public Devices_Control_BaseVM()
        {
            // Each construction overwrites the shared instance, so Instance returns the latest one
            // and not the first.
            _instance = this;
        }

        public Visibility DisplayTabs
        {
            get { return displayTabs; }
            set
            {
                if (displayTabs != value)
                {
                    displayTabs = value;
                    OnPropertyChanged("DisplayTabs");
                }
            }
        }

        public static Devices_Control_BaseVM Instance
        {
            get
            {
                // A new instance is created lazily only when none has been constructed yet.
                if (_instance == null)
                    _instance = new Devices_Control_BaseVM();

                return _instance;
            }
        }
    }
}
