/*
 * Holds the state behind the device control tabs: a list of controllable devices rebuilt from the
 * frame, and a five-slot array holding the device in each pane. Subscribe rebuilds the list when
 * it is empty or requiresDevicePrefRefresh is set. That rebuild also empties every pane and resets
 * PaneToUpdate to 0. The pane properties read that array and write it through SetDevices, which
 * raises the matching change. IsDeviceUsed scans the same array so one device can be kept out of
 * two panes.
 */
namespace MMS_Master.ViewModels.Device
{
    using System;
    using System.Collections.ObjectModel;
    using Devices;
    using LogNut;
    using MMS_Master.Models.Device;
    using MMS_Master.Pages.DevicePages;

    /// <summary>
    /// View model shared by the device control tabs: the devices that can be controlled and the
    /// device shown in each of the five panes (main device, then sub devices 1 to 4).
    /// </summary>
    public class Devices_ControlVM : Pages.PageModelBase
    {
        private static readonly object syncLock = new object();
        private static Devices_ControlVM _instance;

        /// <summary>
        /// Which clip the clip picker fills: the preset clip or the record clip.
        /// </summary>
        public enum ClipSelectionType
        {
            PresetClip,
            RecordClip
        }

        public bool requiresDevicePrefRefresh = false;

        /// <summary>
        /// Index 0 is the main pane and 1 to 4 are the sub panes; a slot is null until a device is
        /// chosen for it.
        /// </summary>
        private readonly GangDeviceModel[] displayedDevice = new GangDeviceModel[5];
        private ObservableCollection<GangDeviceModel> gangDeviceCollection = new ObservableCollection<GangDeviceModel>();
        private ClipSelectionType pickerOption = ClipSelectionType.PresetClip;
        private int paneToUpdate;

        public Devices_ControlVM()
        {
            // Each construction replaces the shared instance, so Instance returns whichever object
            // was built last.
            _instance = this;
        }

        public static Devices_ControlVM Instance
        {
            get
            {
                lock (syncLock)
                {
                    // Built lazily under syncLock only when no instance exists yet.
                    if (_instance == null)
                        _instance = new Devices_ControlVM();
                    return _instance;
                }
            }
        }

        #region Properties

        /// <summary>
        /// The external devices, by device ID - 1.
        /// </summary>
        public ObservableCollection<GangDeviceModel> GangDeviceCollection
        {
            get { return gangDeviceCollection; }
            set
            {
                if (gangDeviceCollection != value)
                {
                    gangDeviceCollection = value;
                    OnPropertyChanged("GangDeviceCollection");
                }
            }
        }

        public ClipSelectionType PickerOption
        {
            get { return pickerOption; }
            set
            {
                if (pickerOption != value)
                {
                    pickerOption = value;
                    OnPropertyChanged("PickerOption");
                }
            }
        }

        /// <summary>
        /// The pane the next swappable device goes to.
        /// </summary>
        public int PaneToUpdate
        {
            get { return paneToUpdate; }
            set { paneToUpdate = value; OnPropertyChanged("PaneToUpdate"); }
        }

        public GangDeviceModel MainDevice
        {
            get { return displayedDevice[0]; }
            set { SetDevices(0, value); }
        }

        public GangDeviceModel SubDevice1
        {
            get { return displayedDevice[1]; }
            set { SetDevices(1, value); }
        }

        public GangDeviceModel SubDevice2
        {
            get { return displayedDevice[2]; }
            set { SetDevices(2, value); }
        }

        public GangDeviceModel SubDevice3
        {
            get { return displayedDevice[3]; }
            set { SetDevices(3, value); }
        }

        public GangDeviceModel SubDevice4
        {
            get { return displayedDevice[4]; }
            set { SetDevices(4, value); }
        }

        #endregion Properties

        #region PageModelBase

        public override void Subscribe()
        {
            try
            {
                // The rebuild runs only on first use or after new preferences were loaded;
                // otherwise the panes keep their devices across visits.
                if (gangDeviceCollection.Count == 0 || requiresDevicePrefRefresh)
                {
                    InitializeGangDeviceCollection();
                    // Cleared only after the rebuild returns: if it throws, the flag stays set and
                    // the next Subscribe tries again.
                    requiresDevicePrefRefresh = false;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            // Runs even when the rebuild failed.
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
        }

        #endregion PageModelBase

        /// <summary>
        /// True when dev is shown in any pane other than currPane (compared by reference).
        /// </summary>
        public bool IsDeviceUsed(int currPane, GangDeviceModel dev)
        {
            for (int i = 0; i < displayedDevice.Length; i++)
            {
                // Reference comparison: two GangDeviceModel objects wrapping the same device count
                // as different. A null dev matches every empty pane other than currPane.
                if (i != currPane && displayedDevice[i] == dev)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Shows dev in pane index (0 is the main device, 1 to 4 the sub devices).
        /// </summary>
        public void SetDevices(int index, GangDeviceModel dev)
        {
            try
            {
                // An index outside 0 to 4 throws here and is only logged, and no change is raised.
                displayedDevice[index] = dev;
                // The change name is built from the index, so index 3 gives "SubDevice3"; it must
                // match the property names above.
                if (index == 0)
                    OnPropertyChanged("MainDevice");
                else
                    OnPropertyChanged("SubDevice" + index);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Turns recording on or off for the main device of the control page.
        /// </summary>
        public void ExecuteRecordEnable(Devices_Control control, bool enable)
        {
            try
            {
                // With no main device shown, nothing is sent.
                if (MainDevice != null)
                    MainDevice.Extra.RecordEnable.Property = enable;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void InitializeGangDeviceCollection()
        {
            ObservableCollection<GangDeviceModel> devices = new ObservableCollection<GangDeviceModel>();
            GangDeviceWrapper gangDevice = new GangDeviceWrapper();
            // Both bounds apply: with NumberOfExtDevice 12 and 10 external devices, 10 models are
            // made. Because i stays below NumberOfExtDevice, GangDeviceWrapper returns an external
            // device here and never an image store device.
            int count = Math.Min(SystemResources.Frame.ResourceModel.NumberOfExtDevice, SystemResources.Frame.ExternalDevices.Count);
            for (int i = 0; i < count; i++)
                devices.Add(new GangDeviceModel(gangDevice[i]));
            // The panes are emptied because their models belong to the discarded collection. They
            // are written to the array directly, without the per-pane changes that SetDevices
            // raises.
            for (int i = 0; i < displayedDevice.Length; i++)
                displayedDevice[i] = null;
            PaneToUpdate = 0;
            // A new collection always differs from the old one, so the change is raised and
            // bindings switch to the new list.
            GangDeviceCollection = devices;
        }
    }
}
