/*
 * Holds one shared view model for the tab page: every constructor call overwrites the static
 * instance, and Instance creates one under a lock only when none exists yet.
 */
namespace MMS_Master.Pages.DevicePages
{
    public class Devices_PBusGPIEnablesTab_ViewModel : PageModelBase
    {
        private static Devices_PBusGPIEnablesTab_ViewModel _instance;
        private static readonly object syncLock = new object();

        public Devices_PBusGPIEnablesTab_ViewModel() { _instance = this; }

        public static Devices_PBusGPIEnablesTab_ViewModel Instance
        {
            get
            {
                lock (syncLock) { return _instance ?? (_instance = new Devices_PBusGPIEnablesTab_ViewModel()); }
            }
        }

    }
}
