using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

using PBus2TriggerPoint = Devices.PBus2Trigger.PBus2TriggerPoint;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Model of the PBus device page: one item per PBus (its device, profile and the device
    /// configuration it is connected to), the PBus the page acts on, and the trigger points of
    /// that PBus. One shared instance is served by Instance.
    /// </summary>
    public class PBusModel : PageModelBase
    {
        private static PBusModel instance;
        private PBusItem masterPBusItem;
        private bool isPBusEnabled;

        protected PBusModel()
        {
            try
            {
                PBusItems = new ObservableCollection<PBusItem>();
                PBusTriggerItems = new ObservableCollection<PBusTriggerItem>();
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
                for (int i = 0; i < SystemResources.Frame.PBus2Devices.Count; i++)
                {
                    PBusItem item = new PBusItem();
                    item.Index = i;
                    item.PBus2Device = SystemResources.Frame.PBus2Devices[i];
                    item.PBus2DeviceProfile = SystemResources.Frame.PBus2DeviceProfiles[i];
                    PBusItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static PBusModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PBusModel();
                }
                return instance;
            }
        }

        #region Properties
        /// <summary>
        /// One item per PBus, at the place of its index.
        /// </summary>
        public ObservableCollection<PBusItem> PBusItems { get; private set; }

        /// <summary>
        /// The trigger points of the master PBus.
        /// </summary>
        public ObservableCollection<PBusTriggerItem> PBusTriggerItems { get; private set; }

        public PBusItem MasterPBusItem
        {
            get { return masterPBusItem; }
            set
            {
                masterPBusItem = value;
                OnPropertyChanged("MasterPBusItem");
                UpdatePBusTriggerPoints();
            }
        }

        /// <summary>
        /// True when at least one PBus is enabled and connected.
        /// </summary>
        public bool IsPBusEnabled
        {
            get { return isPBusEnabled; }
            set
            {
                isPBusEnabled = value;
                OnPropertyChanged("IsPBusEnabled");
            }
        }
        #endregion

        /// <summary>
        /// Finds for each PBus the device configuration its device names, and refreshes the
        /// items' bindings.
        /// </summary>
        public void UpdatePBusItems()
        {
            try
            {
                foreach (PBusItem item in PBusItems)
                {
                    item.PBus2 = null;
                    object configDID = item.PBus2Device.PBus2ConfigInfoDID.Property;
                    if (configDID != null)
                    {
                        foreach (PBusII config in SystemResources.Frame.PBus2DeviceConfigs)
                        {
                            if (Convert.ToInt64(config.DID) == Convert.ToInt64(configDID))
                            {
                                item.PBus2 = config;
                                break;
                            }
                        }
                    }
                    item.Notify();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Re-reads the master item so that its bindings follow a change of its enable states.
        /// </summary>
        public void UpdateMasterPBusItem()
        {
            if (MasterPBusItem != null)
            {
                MasterPBusItem = PBusItems[MasterPBusItem.Index];
            }
        }

        /// <summary>
        /// Takes the trigger points of the master PBus.
        /// </summary>
        public void UpdatePBusTriggerPoints()
        {
            try
            {
                PBusTriggerItems.Clear();
                int index = (MasterPBusItem != null) ? MasterPBusItem.Index : 0;
                if (index < SystemResources.Frame.PBus2Triggers.Count)
                {
                    foreach (PBus2TriggerPoint point in SystemResources.Frame.PBus2Triggers[index].TriggerPoints)
                    {
                        PBusTriggerItem item = new PBusTriggerItem();
                        item.Index = PBusTriggerItems.Count;
                        item.PBus2TriggerPoint = point;
                        PBusTriggerItems.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// One PBus: its device, its profile and the device configuration it is connected to
        /// (null when none).
        /// </summary>
        public class PBusItem : INotifyPropertyChanged
        {
            public int Index { get; set; }
            public PBus2Device PBus2Device { get; set; }
            public PBus2Device PBus2DeviceProfile { get; set; }
            public PBusII PBus2 { get; set; }

            public void Notify()
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(null));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// One trigger point of the master PBus.
        /// </summary>
        public class PBusTriggerItem
        {
            public int Index { get; set; }
            public PBus2TriggerPoint PBus2TriggerPoint { get; set; }
        }
    }
}
