namespace MMS_Master.ViewModels.Device
{
    /// <summary>
    /// View model of the third tab (User 2) of the device control page. requiresDevicePrefRefresh is set when new
    /// device control preferences are loaded.
    /// </summary>
    public class Devices_ControlTab3VM : Pages.PageModelBase
    {
        private static readonly object syncLock = new object();
        private static Devices_ControlTab3VM _instance;

        public bool requiresDevicePrefRefresh = false;

        public Devices_ControlTab3VM()
        {
            _instance = this;
        }

        /// <summary>
        /// Creates the instance on first use, under syncLock.
        /// </summary>
        public static Devices_ControlTab3VM Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (_instance == null)
                        _instance = new Devices_ControlTab3VM();
                    return _instance;
                }
            }
        }
    }
}
