/*
 * Backs the device enables menu with four observable lists. The external device rows and logical
 * switcher source rows are rebuilt from the frame on Subscribe. The four time code mode rows and
 * eight editor source rows are made once, in the constructor. Every row is given this view model,
 * and selection flows through SelectedDevice and the 1-based SelectedSwitcherSource. Device
 * actions write straight to the frame's ExternalDevices properties through each row's DevIndex,
 * and editor sources take their ID and name from the selected logical source.
 * CreateDevicesControlPref writes a fresh preferences file and marks this view model for a
 * rebuild.
 */
namespace MMS_Master.ViewModels.Device
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Media;
    using System.Xml.Linq;
    using Devices;
    using LogNut;
    using MMS_Master.Models.Device;

    /// <summary>
    /// View model of the device enables menu: the external devices, their time code modes, the
    /// editor sources and the logical switcher sources they can play into.
    /// </summary>
    public class Devices_EnablesVM : Pages.PageModelBase
    {
        private static readonly object syncLock = new object();
        private static Devices_EnablesVM _instance;

        /// <summary>
        /// Number of editor sources an editor device offers.
        /// </summary>
        private const int EditorSourceCount = 8;

        /// <summary>
        /// Number of time code modes listed.
        /// </summary>
        private const int TimeCodeModeCount = 4;

        /// <summary>
        /// Panes of each device control tab, and device control tabs per suite.
        /// </summary>
        private const int ControlPaneCount = 5;
        private const int ControlTabCount = 3;

        /// <summary>
        /// Devices the control panel prefs keep per suite.
        /// </summary>
        private const int CplDeviceCount = 32;

        public bool requiresDevicePrefRefresh = false;

        private int selectedDevice;
        private int selectedSwitcherSource = 1;
        private ObservableCollection<Devices_EnablesModels.ExtDeviceModel> extDevices = new ObservableCollection<Devices_EnablesModels.ExtDeviceModel>();
        private ObservableCollection<Devices_EnablesModels.TimeCodeTypeModel> timeCodeTypes = new ObservableCollection<Devices_EnablesModels.TimeCodeTypeModel>();
        private ObservableCollection<Devices_EnablesModels.EditorSourceModel> editorSources = new ObservableCollection<Devices_EnablesModels.EditorSourceModel>();
        private ObservableCollection<Devices_EnablesModels.LogicalSourceModel> logicalSources = new ObservableCollection<Devices_EnablesModels.LogicalSourceModel>();

        public Devices_EnablesVM()
        {
            try
            {
                // Set first, so the instance is recorded even if building the rows below throws.
                _instance = this;
                // These rows are indexed from 0 and are never rebuilt by Subscribe.
                for (int i = 0; i < TimeCodeModeCount; i++)
                    timeCodeTypes.Add(new Devices_EnablesModels.TimeCodeTypeModel(i, this));
                for (int i = 0; i < EditorSourceCount; i++)
                    editorSources.Add(new Devices_EnablesModels.EditorSourceModel(i, this));
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        public static Devices_EnablesVM Instance
        {
            get
            {
                // When no instance exists one is built here; the constructor also stores itself,
                // so a later construction replaces the one returned.
                lock (syncLock)
                {
                    if (_instance == null)
                        _instance = new Devices_EnablesVM();
                    return _instance;
                }
            }
        }

        #region Properties

        public ObservableCollection<Devices_EnablesModels.ExtDeviceModel> ExtDevices
        {
            get { return extDevices; }
        }

        public ObservableCollection<Devices_EnablesModels.TimeCodeTypeModel> TimeCodeTypes
        {
            get { return timeCodeTypes; }
        }

        public ObservableCollection<Devices_EnablesModels.EditorSourceModel> EditorSources
        {
            get { return editorSources; }
        }

        public ObservableCollection<Devices_EnablesModels.LogicalSourceModel> LogicalSources
        {
            get { return logicalSources; }
        }

        /// <summary>
        /// The selected device, as its device ID - 1. The device rows check themselves from it.
        /// </summary>
        public int SelectedDevice
        {
            get { return selectedDevice; }
            set
            {
                if (selectedDevice != value)
                {
                    selectedDevice = value;
                    OnPropertyChanged("SelectedDevice");
                }
            }
        }

        /// <summary>
        /// The selected logical switcher source, 1-based. The source rows check themselves from it.
        /// </summary>
        public int SelectedSwitcherSource
        {
            get { return selectedSwitcherSource; }
            set
            {
                if (selectedSwitcherSource != value)
                {
                    selectedSwitcherSource = value;
                    OnPropertyChanged("SelectedSwitcherSource");
                }
            }
        }

        #endregion Properties

        #region PageModelBase

        public override void Subscribe()
        {
            try
            {
                // Rebuilds when there are no device rows yet or after new preferences. A frame
                // with no external devices is therefore rebuilt on every visit. Both lists are
                // cleared and refilled in place, so bindings keep the same collection objects.
                if (extDevices.Count == 0 || requiresDevicePrefRefresh)
                {
                    RefreshDevices();
                    RefreshLogicalSources();
                    // Reached only if both refreshes returned without throwing.
                    requiresDevicePrefRefresh = false;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
        }

        #endregion PageModelBase

        /// <summary>
        /// Sets the editor source at editorSourceIndex to the selected switcher source.
        /// </summary>
        public void UpdateEditorSwitcherSource(int editorSourceIndex)
        {
            try
            {
                // An out-of-range index returns without change.
                if (editorSourceIndex < 0 || editorSourceIndex >= editorSources.Count)
                    return;
                Devices_EnablesModels.EditorSourceModel editorSource = editorSources[editorSourceIndex];
                // SelectedSwitcherSource is 1-based: at 3, logicalSources[2] supplies the ID and
                // name. At 0, or past the end of the list (for example when no logical sources
                // were loaded), the editor source keeps its values.
                int logicalIndex = selectedSwitcherSource - 1;
                if (logicalIndex >= 0 && logicalIndex < logicalSources.Count)
                {
                    editorSource.SourceID = logicalSources[logicalIndex].LogicalID;
                    editorSource.SourceName = logicalSources[logicalIndex].SourceName;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Checks the editor source at selectedIndex only and selects its switcher source.
        /// </summary>
        public void UpdateSelectedEditorSrcID(int selectedIndex)
        {
            try
            {
                // Every row is set, so an out-of-range selectedIndex such as -1 leaves all editor
                // sources unchecked before the method returns.
                for (int i = 0; i < editorSources.Count; i++)
                    editorSources[i].IsChecked = (i == selectedIndex);

                if (selectedIndex < 0 || selectedIndex >= editorSources.Count)
                    return;
                int sourceID = editorSources[selectedIndex].SourceID;
                // The first logical source with a matching ID wins: found at position 4, it
                // selects source 5. When none matches, SelectedSwitcherSource keeps its old value.
                for (int i = 0; i < logicalSources.Count; i++)
                {
                    if (logicalSources[i].LogicalID == sourceID)
                    {
                        SelectedSwitcherSource = i + 1;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Checks the device row chosen (SelectedDevice is its device ID - 1, with IDs 43 to 46 on
        /// 33 to 36 as the rows take them) and the time code mode of its device.
        /// </summary>
        public void SelectDevice(Devices_EnablesModels.ExtDeviceModel device)
        {
            try
            {
                int devDid = device.DevDID;
                // Only IDs 43 to 46 are moved down by 10, so device 44 gives 34 and selects 33.
                // Every other ID gives its ID minus 1 unchanged.
                if (devDid >= 43 && devDid <= 46)
                    devDid = devDid - 10;
                SelectedDevice = devDid - 1;
                // The mode is read from the frame each time. A time code row is checked only if
                // its index equals this mode, so a mode outside 0 to 3 leaves no row checked.
                int mode = Convert.ToInt32(SystemResources.Frame.ExternalDevices[device.DevIndex].SerialPortTimecodeMode.Property);
                foreach (Devices_EnablesModels.TimeCodeTypeModel type in timeCodeTypes)
                    type.IsChecked = type.TimeCodeModeIndex == mode;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Enables or disables the checked device, or all devices, on the frame.
        /// </summary>
        public void SetDevicesEnabled(bool enable, bool all)
        {
            try
            {
                foreach (Devices_EnablesModels.ExtDeviceModel device in extDevices)
                {
                    // With all false, only checked rows change. Each change goes to both the frame
                    // and the row, so the display follows without a refresh.
                    if (all || device.IsChecked)
                    {
                        SystemResources.Frame.ExternalDevices[device.DevIndex].Enabled.Property = enable;
                        device.IsEnabled = enable;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sets the time code mode (0 auto, 1 LTC, 2 VITC, 3 tape time) of the checked device.
        /// </summary>
        public void SetTimeCodeMode(int mode)
        {
            try
            {
                foreach (Devices_EnablesModels.ExtDeviceModel device in extDevices)
                {
                    // Every checked device gets the mode, narrowed to short for the frame
                    // property.
                    if (device.IsChecked)
                        SystemResources.Frame.ExternalDevices[device.DevIndex].SerialPortTimecodeMode.Property = (short)mode;
                }
                // The mode rows follow the requested mode even when no device is checked.
                foreach (Devices_EnablesModels.TimeCodeTypeModel type in timeCodeTypes)
                    type.IsChecked = type.TimeCodeModeIndex == mode;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Selects the switcher source (0-based here) and maps the checked editor source to it.
        /// </summary>
        public void SelectSwitcherSource(int logicalSrcIndex)
        {
            // Converts the 0-based index to the 1-based SelectedSwitcherSource first, because
            // UpdateEditorSwitcherSource reads that value. Errors there are caught and logged for
            // each editor source.
            SelectedSwitcherSource = logicalSrcIndex + 1;
            for (int i = 0; i < editorSources.Count; i++)
            {
                // Each checked editor source is remapped; if none is checked, only the selection
                // changes.
                if (editorSources[i].IsChecked)
                    UpdateEditorSwitcherSource(i);
            }
        }

        /// <summary>
        /// Writes a new devices control preferences file: for each suite, each control tab with one
        /// Device per pane, and the control panel's 32 devices, each Device with its Index.
        /// </summary>
        public void CreateDevicesControlPref()
        {
            try
            {
                XElement root = new XElement("Devices_Control_Pref");
                // At least one suite is written even when the frame reports zero or fewer.
                int suites = Math.Max(1, SystemResources.Frame.ResourceModel.NumberOfSuites);
                // With 2 suites the file holds Suite1 and Suite2. Each has Tab1 to Tab3 with five
                // Device elements (Index 0 to 4), then a Devices element with 32 Device elements
                // (Index 0 to 31).
                for (int suite = 1; suite <= suites; suite++)
                {
                    XElement suiteEle = new XElement("Suite" + suite);
                    for (int tab = 1; tab <= ControlTabCount; tab++)
                    {
                        XElement tabEle = new XElement("Tab" + tab);
                        for (int pane = 0; pane < ControlPaneCount; pane++)
                            tabEle.Add(new XElement("Device", new XAttribute("Index", pane)));
                        suiteEle.Add(tabEle);
                    }
                    XElement hwEle = new XElement("Devices");
                    for (int index = 0; index < CplDeviceCount; index++)
                        hwEle.Add(new XElement("Device", new XAttribute("Index", index)));
                    suiteEle.Add(hwEle);
                    root.Add(suiteEle);
                }
                // A relative path, so the file lands in the process's current directory and
                // replaces any file already there.
                root.Save("Devices_Control_Pref.xml");
                // Only this view model's flag is set here; if saving throws, it is left unchanged.
                requiresDevicePrefRefresh = true;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void RefreshDevices()
        {
            // Cleared first so repeated refreshes do not duplicate rows; row i is built from
            // ExternalDevices[i].
            extDevices.Clear();
            for (int i = 0; i < SystemResources.Frame.ExternalDevices.Count; i++)
            {
                ExternalDevice dev = SystemResources.Frame.ExternalDevices[i];
                Devices_EnablesModels.ExtDeviceModel model = new Devices_EnablesModels.ExtDeviceModel(
                    i, dev.ID, this, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF5A5A5A")), dev.ID, dev.DeviceImage);
                model.DevNumberDisplay = dev.ID.ToString();
                // A null or non-string value becomes empty text rather than null.
                model.DevName = dev.Extra.DeviceProtName.Property as string ?? string.Empty;
                model.MenuName = dev.Extra.LogicalDeviceName.Property as string ?? string.Empty;
                // Convert.ToBoolean turns a null property into false.
                model.IsEnabled = Convert.ToBoolean(dev.Enabled.Property);
                extDevices.Add(model);
            }
        }

        private void RefreshLogicalSources()
        {
            logicalSources.Clear();
            // When ItemList is not an ObservableCollection of SourceDispItem, the list stays empty
            // and editor sources cannot be mapped.
            ObservableCollection<ListSrcAliasNames.SourceDispItem> logSrcCol = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
            if (logSrcCol == null)
                return;
            for (int i = 0; i < logSrcCol.Count; i++)
            {
                Devices_EnablesModels.LogicalSourceModel model = new Devices_EnablesModels.LogicalSourceModel(i, this);
                // LogicalID is the value editor sources store as SourceID and that
                // UpdateSelectedEditorSrcID matches against.
                model.LogicalID = logSrcCol[i].EngSourceID;
                model.SourceName = logSrcCol[i].Name;
                logicalSources.Add(model);
            }
        }
    }
}
