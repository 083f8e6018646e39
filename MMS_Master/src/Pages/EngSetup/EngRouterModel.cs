/*
 * Keeps one shared model for the router engineering page: the operation mode, the source and
 * external device being entered, the selected list entry, and three router interface values read
 * from the frame's SystemConfig. Changing OperationMode clears the pending source and device
 * through their own setters, so bindings see each reset. Setting SelectedEntryID looks up
 * SelectedEntry in the frame's router to external device list. The three interface values are read
 * when the instance is created, and after that only when their Update method is called.
 */
using System;
using Devices;
using LogNut;
using RtrSrcExtDevDispItem = Devices.ListRouterExtDev.RtrSrcExtDevDispItem;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// Page model of the router engineering page: the router source to external device entries
    /// being added or edited, and the router interface settings of the frame. "*" in
    /// SelectedRouterSource and null in SelectedExtDev mean nothing is held.
    /// </summary>
    public class EngRouterModel : PageModelBase
    {
        public const string NoRouterSource = "*";

        /// <summary>
        /// Guards the lazy creation in Instance, so reads from several threads at once still build
        /// only one model.
        /// </summary>
        private static readonly object padlock = new object();
        private static EngRouterModel _instance;

        private EngRouterModes operationMode = EngRouterModes.None;
        private string selectedRouterSource = NoRouterSource;
        private ExternalDevice selectedExtDev;
        private int selectedEntryID;
        private RtrSrcExtDevDispItem selectedEntry;
        private bool isAutoScroll = true;
        private object routerIfProtocol;
        private object routerDestinationPollingMethod;
        private object routerMSBetweenTakes;

        public static EngRouterModel Instance
        {
            get
            {
                lock (padlock)
                {
                    // The first read builds the model, which reads the three router values from
                    // the frame. Every later read returns that same object.
                    return _instance ?? (_instance = new EngRouterModel());
                }
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get the model.
        /// </summary>
        private EngRouterModel()
        {
            UpdateRouterProtocol();
            UpdateRouterDestinationPollingMethod();
            UpdateRouterMSBetweenTakes();
        }

        /// <summary>
        /// A change of mode drops whatever was held; leaving Edit also drops the selected entry.
        /// </summary>
        public EngRouterModes OperationMode
        {
            get { return operationMode; }
            set
            {
                if (operationMode == value) return;
                operationMode = value;
                // The reset goes through the properties rather than the fields, so each value that
                // actually changes raises its own notification.
                SelectedRouterSource = NoRouterSource;
                SelectedExtDev = null;
                // Entering Edit keeps the current entry ID. Every other mode clears it, and that
                // clears SelectedEntry through SelectedEntryID's setter.
                if (operationMode != EngRouterModes.Edit)
                    SelectedEntryID = 0;
                OnPropertyChanged("OperationMode");
            }
        }

        public string SelectedRouterSource
        {
            get { return selectedRouterSource; }
            set
            {
                if (selectedRouterSource == value) return;
                selectedRouterSource = value;
                OnPropertyChanged("SelectedRouterSource");
            }
        }

        public ExternalDevice SelectedExtDev
        {
            get { return selectedExtDev; }
            set
            {
                if (selectedExtDev == value) return;
                selectedExtDev = value;
                OnPropertyChanged("SelectedExtDev");
            }
        }

        /// <summary>
        /// 0 selects nothing. Setting the ID (even to the same value) looks the entry up again in
        /// the current list, so a reloaded list keeps its selection.
        /// </summary>
        public int SelectedEntryID
        {
            get { return selectedEntryID; }
            set
            {
                // There is no equality check, so the ID is stored and announced even when it has
                // not changed.
                selectedEntryID = value;
                RtrSrcExtDevDispItem entry = null;
                try
                {
                    // The "as" cast gives null if RouterExtDev is not a ListRouterExtDev, and
                    // entry then stays null. An ID of 0 also leaves it null.
                    ListRouterExtDev list = SystemResources.Frame.ListCollection.RouterExtDev as ListRouterExtDev;
                    if (value != 0 && list != null)
                        entry = list.GetDispItem(value);
                }
                catch (Exception e)
                {
                    // A failed lookup is logged and the selection becomes no entry instead of
                    // throwing out of the setter. SelectedEntryID still keeps the new value.
                    LogManager.LogException(e);
                }
                SelectedEntry = entry;
                OnPropertyChanged("SelectedEntryID");
            }
        }

        public RtrSrcExtDevDispItem SelectedEntry
        {
            get { return selectedEntry; }
            // Only the SelectedEntryID setter assigns this. It compares by reference, so a
            // reloaded item that equals the old one is still announced.
            private set
            {
                if (selectedEntry == value) return;
                selectedEntry = value;
                OnPropertyChanged("SelectedEntry");
            }
        }

        public bool IsAutoScroll
        {
            get { return isAutoScroll; }
            set
            {
                if (isAutoScroll == value) return;
                isAutoScroll = value;
                OnPropertyChanged("IsAutoScroll");
            }
        }

        public object RouterIfProtocol
        {
            get { return routerIfProtocol; }
            // These setters notify on every assignment, even when the value is the same, so each
            // Update call refreshes the bound views.
            private set { routerIfProtocol = value; OnPropertyChanged("RouterIfProtocol"); }
        }

        public object RouterDestinationPollingMethod
        {
            get { return routerDestinationPollingMethod; }
            private set { routerDestinationPollingMethod = value; OnPropertyChanged("RouterDestinationPollingMethod"); }
        }

        public object RouterMSBetweenTakes
        {
            get { return routerMSBetweenTakes; }
            private set { routerMSBetweenTakes = value; OnPropertyChanged("RouterMSBetweenTakes"); }
        }

        public void UpdateRouterProtocol()
        {
            RouterIfProtocol = SystemResources.Frame.SystemConfig.RouterIfProtocol.Property;
        }

        public void UpdateRouterDestinationPollingMethod()
        {
            RouterDestinationPollingMethod = SystemResources.Frame.SystemConfig.RouterDestinationPollingMethod.Property;
        }

        public void UpdateRouterMSBetweenTakes()
        {
            RouterMSBetweenTakes = SystemResources.Frame.SystemConfig.RouterMSBetweenTakes.Property;
        }
    }
}
