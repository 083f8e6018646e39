namespace MMS_Master.ViewModels.Device
{
    /// <summary>
    /// View model of the device timeline events page. requiresDevicePrefRefresh is set when new
    /// device control preferences are loaded.
    /// </summary>
    public class Devices_TimelineEventsVM : Pages.PageModelBase
    {
        private static readonly object syncLock = new object();
        private static Devices_TimelineEventsVM _instance;

        public bool requiresDevicePrefRefresh = false;

        public Devices_TimelineEventsVM()
        {
            _instance = this;
        }

        /// <summary>
        /// Creates the instance on first use, under syncLock.
        /// </summary>
        public static Devices_TimelineEventsVM Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (_instance == null)
                        _instance = new Devices_TimelineEventsVM();
                    return _instance;
                }
            }
        }
    }
}
