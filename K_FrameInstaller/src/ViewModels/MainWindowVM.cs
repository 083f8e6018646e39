/*
 * Drives the installer's main window: it holds the current page, the selected device or group,
 * display options and the commands bound to the window's buttons. A DiscoveryAgent scans the
 * network and passes each result list to RefreshDeviceViews. That method reconciles the widgets in
 * SystemViewModel by queuing removals and additions, and copies fresh network fields into the
 * selected device without overwriting pending edits. Edits made in the info pane live in the
 * Display copies of a device's properties until ExecUpdateDeviceInfoCmd sends the changed ones as
 * one framed request. Software updates pass through UpdateSelectedDevice and ConfirmUpdate,
 * guarded by BusyUpdating until UpdateCompleteCallback rescans and clears it.
 */
using CsLib;
using CsNetworkDeviceAgent;
using K_FrameInstaller.Models;
using K_FrameInstaller.Properties;
using K_FrameInstaller.SystemView;
using K_FrameInstaller.WindowConfig;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DepAudit.Templates;

namespace K_FrameInstaller.ViewModels
{
    /// <summary>
    /// The discovery agent, the CF page and the four audit pages are held in static fields. They
    /// are shared by every instance and replaced each time the constructor runs. Instance() returns
    /// one lazily created object, but the public constructor can still build others.
    /// </summary>
    public class MainWindowVM : BaseViewModel, IWindowConfig
    {
        private GvVersion _installerVersion;
        private SystemViewModes _systemViewMode;
        private ViewSelection _currentView;
        private ISystemDevice _selectedDevice;
        private static DiscoveryAgent _discoveryAgent;
        private SystemViewModel _systemVModel;
        /// <summary>
        /// Captured when the object is built; SetMainWindowActive queues its work on this
        /// dispatcher.
        /// </summary>
        private Dispatcher uiDispatcher = Application.Current.Dispatcher;

        private static PanelCFVM _panelCFVM;

        private static AuditPageVM _menuAuditVM;
        private static AuditPageVM _softPanelAuditVM;
        private static AuditPageVM _bririlorPanelAuditVM;
        private static AuditPageVM _netConfigAuditVM;

        private static MainWindowVM _instance;
        public MainWindowVM()
        {
            // Commands are created first so they exist before any binding reads them; the version
            // setter below also raises MainWindowTitle.
            InitializeCommands();
            InstallerVersion = ReadInstallerVersion();
            // The stored integer is cast straight to the enum; an index with no named member still
            // becomes a value, and neither system visibility property matches it.
            SystemViewMode = (SystemViewModes)Settings.Default.DEFAULT_SYSTEM_VIEW_MODE_INDEX;

            // SystemVModel must exist before discovery starts, because RefreshDeviceViews walks
            // SystemVModel.GroupList on every result. Passing ExecUpdateDeviceBtnCmd lets update
            // requests from the device view enter the same guarded update path.
            SystemVModel = new SystemViewModel(SelectDevice, ExecUpdateDeviceBtnCmd);
            DiscoveryAgent = new DiscoveryAgent(RefreshDeviceViews);
            DiscoveryAgent.AsyncDiscoverDevices();
            // SetScanInterval dereferences DiscoveryAgent, so it has to follow the agent's
            // creation; the first discovery pass is started whatever the scan mode is.
            SetScanInterval();

            // _currentView starts at its default, SystemDeviceView, so none of these pages is
            // scanned until the user opens an audit page.
            _menuAuditVM = new AuditPageVM(AuditTemplateDefinitions.MenuAuditTemplate());
            _softPanelAuditVM = new AuditPageVM(AuditTemplateDefinitions.SoftPanelAuditTemplate());
            _bririlorPanelAuditVM = new AuditPageVM(AuditTemplateDefinitions.BririlorPanelAuditTemplate());
            _netConfigAuditVM = new AuditPageVM(AuditTemplateDefinitions.NetConfigAuditTemplate());
            _panelCFVM = new PanelCFVM();
        }

        /// <summary>
        /// Read the internal version number from the version file or failing that from the assembly info.
        /// </summary>
        /// <returns></returns>
        private static GvVersion ReadInstallerVersion()
        {
            GvVersion v = GvVersion.ReadInternalVersionFile(ConfigurationManager.AppSettings["BuildNumber"]);
            // A null result from the version file selects the assembly-version fallback.
            if (v == null)
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                v = GvVersion.ParseVersionString($"V{version.ToString(3)}");
            }

            return v;
        }

        /// <summary>
        /// Selects a device from the Touch View mode.
        /// </summary>
        /// <param name="d"></param>
        private void SelectDevice(ISystemDevice d)
        {
            // Used as SystemViewModel's selection callback. Anything that is not a DeviceModel, a
            // group included, casts to null and clears the selection.
            SelectedDevice = d as DeviceModel;
        }

        /// <summary>
        /// Scans for software/peripheral dependencies in the Audit View.
        /// </summary>
        private void RefreshAuditScan()
        {
            // Only the four audit pages have an AuditPageVM; on other views SelectedAuditVM is
            // null, so this check keeps ScanDeps from being called on null.
            if (AuditViewVisibility)
            {
                SelectedAuditVM.ScanDeps();
            }
        }

        /// <summary>
        /// Callback method that automatically executes from DiscoveryAgent refreshes.
        /// </summary>
        /// <param name="newPropsList"> The new list of system graph elements passed from DiscoveryAgent </param>
        private void RefreshDeviceViews(List<DeviceProperties> newPropsList)
        {
            // Works in three passes: drop or refresh the existing widgets, force the info pane to
            // rebind, then queue every visible scanned device for addition. An empty newPropsList
            // removes every widget and adds none.
            foreach (DeviceGroupModel group in SystemVModel.GroupList)
            {
                foreach (DeviceModel device in group.DeviceList)
                {
                    bool removeDevice = true;  //indicates whether a device will be removed from the widget

                    // remove system widgets that were either: filtered out in this refresh, or are no longer scanning
                    if (FilterVisibleDevices(device.Props))
                    {
                        // A widget survives only if it still passes the current filter and some
                        // scanned entry has the same displayed MAC and is equal by
                        // TreeItemEquality; otherwise removeDevice stays true.
                        foreach (DeviceProperties newDevice in newPropsList)
                        {
                            if (device.Props.DeviceMACAddressDisplay == newDevice.DeviceMACAddressDisplay &&
                                DeviceModel.TreeItemEquality(device.Props, newDevice))
                            {
                                removeDevice = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        removeDevice = true;
                    }

                    // A removed device skips the field refresh below, and continue moves on to the
                    // next device in the group.
                    if (removeDevice)
                    {
                        SystemVModel.QueueRemove(device);
                        continue;
                    }

                    // refresh the selected device's fields from the new scan results.
                    if (SelectedDevice != null && SelectedDevice is DeviceModel selDeviceModel)
                    {
                        // Only the widget whose MAC matches the selection is refreshed. If several
                        // scanned entries share that MAC, the values from the last one remain.
                        if (device.Props.DeviceMACAddressDisplay == selDeviceModel.Props.DeviceMACAddressDisplay)
                        {
                            foreach (DeviceProperties newDevice in newPropsList)
                            {
                                if (newDevice.DeviceMACAddressDisplay == selDeviceModel.Props.DeviceMACAddressDisplay)
                                {
                                    // The scanned value is always overwritten; its Display copy
                                    // follows only when it holds no unsent edit in the info pane.
                                    // ExecUpdateDeviceInfoCmd sends only fields whose Display
                                    // differs from the scanned value, so edits stay pending.
                                    if (selDeviceModel.Props.DeviceAliasDisplay == selDeviceModel.Props.DeviceAlias)
                                        selDeviceModel.Props.DeviceAliasDisplay = newDevice.DeviceAlias;
                                    // Example: with scanned alias Rack1 and Display Rack1, a scan
                                    // reporting Rack2 sets both to Rack2. If Display holds the
                                    // edit Studio, it stays Studio while the scanned value becomes
                                    // Rack2.
                                    selDeviceModel.Props.DeviceAlias = newDevice.DeviceAlias;

                                    if (selDeviceModel.Props.DeviceIPAddressDisplay == selDeviceModel.Props.DeviceIPAddress)
                                        selDeviceModel.Props.DeviceIPAddressDisplay = newDevice.DeviceIPAddress;
                                    selDeviceModel.Props.DeviceIPAddress = newDevice.DeviceIPAddress;

                                    if (selDeviceModel.Props.SubnetMaskDisplay == selDeviceModel.Props.SubnetMask)
                                        selDeviceModel.Props.SubnetMaskDisplay = newDevice.SubnetMask;
                                    selDeviceModel.Props.SubnetMask = newDevice.SubnetMask;

                                    if (selDeviceModel.Props.GatewayAddressDisplay == selDeviceModel.Props.GatewayAddress)
                                        selDeviceModel.Props.GatewayAddressDisplay = newDevice.GatewayAddress;
                                    selDeviceModel.Props.GatewayAddress = newDevice.GatewayAddress;

                                    if (selDeviceModel.Props.LocationDisplay == selDeviceModel.Props.Location)
                                        selDeviceModel.Props.LocationDisplay = newDevice.Location;
                                    selDeviceModel.Props.Location = newDevice.Location;

                                    if (selDeviceModel.Props.AssetTagDisplay == selDeviceModel.Props.AssetTag)
                                        selDeviceModel.Props.AssetTagDisplay = newDevice.AssetTag;
                                    selDeviceModel.Props.AssetTag = newDevice.AssetTag;
                                }
                            }
                        }
                    }
                }
            }

            // refreshes the SelectedDevice view.
            if (SelectedDevice != null)
            {
                // stops a rare race condition, where the prior device index is retained after being filtered out
                ISystemDevice tmp = SelectedDevice;
                // The setter ignores assignment of the same reference, so setting null and then
                // the same object makes it run twice. This clears and restores IsSelected and
                // re-raises every selection-dependent property. The one-second sleep blocks the
                // calling thread between the two assignments.
                SelectedDevice = null;
                Thread.Sleep(1000);
                SelectedDevice = tmp;
            }

            // re-add/add missing system widgets, logic is handled by the view model.
            foreach (DeviceProperties device in newPropsList)
            {
                // Uses the same filter as the removal pass, so a device hidden by
                // ShowLinuxDevicesOnly is neither kept nor re-added.
                if (FilterVisibleDevices(device))
                {
                    SystemVModel.QueueAdd(device);
                }
            }
        }

        private void UpdateSelectedDevice()
        {
            // BusyUpdating blocks re-entry. It is set here and cleared only by the early return
            // below or by UpdateCompleteCallback, which the confirmation dialog's Cancel button
            // calls and which is also handed to UpdateDeviceView.
            if (BusyUpdating) { return; }
            BusyUpdating = true;

            // get the list of target devices & sort them based on IP
            List<DeviceModel> targetDevices = new List<DeviceModel>();
            // A single device is targeted only if CheckUpdate accepts it. A device that fails is
            // not a group either, so it reaches the else branch and releases the guard. For a
            // group, each member is checked and only passing ones are kept, which can leave the
            // list empty.
            if (SelectedDevice is DeviceModel deviceModel && UpdateDeviceVM.CheckUpdate(deviceModel))
            {
                targetDevices.Add(deviceModel);
            }
            else if (SelectedDevice is DeviceGroupModel groupModel)
            {
                foreach (DeviceModel d in groupModel.DeviceList)
                {
                    if (UpdateDeviceVM.CheckUpdate(d))
                    {
                        targetDevices.Add(d);
                    }
                }
            }
            else
            {
                BusyUpdating = false;
                return;
            }

            targetDevices.Sort();

            // confirm the process with a modal dialog
            ConfirmUpdate(targetDevices,
                () => UpdateCompleteCallback(),
                () => new UpdateDeviceView(targetDevices, () => UpdateCompleteCallback()) { Owner = Application.Current.MainWindow }.Show());
        }

        /// <summary>
        /// Builds a confirmation text from the targets and their warnings, then shows the dialog on
        /// the UI thread. The Yes button runs confirmCallback and Cancel runs completeCallback. The
        /// method is static and public, so other callers can reuse it with their own callbacks.
        /// </summary>
        public static void ConfirmUpdate(List<DeviceModel> targetDevices, Action completeCallback, Action confirmCallback)
        {
            // check for firmware warnings as well
            IEnumerable<string> uniqueFirmwareWarnings = new List<string>();
            foreach (DeviceModel d in targetDevices)
            {
                // Warnings are concatenated in target order with no de-duplication, so if two
                // devices report the same warning it is listed twice.
                uniqueFirmwareWarnings = uniqueFirmwareWarnings.Concat(UpdateDeviceVM.GetDeviceUpdateWarnings(d));
            }

            // display a confirmation dialog popup
            string targetDevCountStr = "this device";
            // Example: one target gives "this device" and three give "3 devices"; an empty list
            // also reads "this device" and adds no bullet lines.
            if (targetDevices.Count() > 1)
            {
                targetDevCountStr = $"{targetDevices.Count()} devices";
            }
            string confirmationStr = $"Are you sure you want to update {targetDevCountStr}?";
            foreach (DeviceModel devTgt in targetDevices)
            {
                confirmationStr += $"\n • {devTgt.TouchViewText}";
            }
            // The warning block and its heading are appended only if at least one warning was
            // collected.
            if (uniqueFirmwareWarnings.Count() != 0)
            {
                confirmationStr += "\n Note the following warnings:";
                foreach (string warning in uniqueFirmwareWarnings)
                {
                    confirmationStr += $"\n\t- {warning}";
                }
            }

            BaseDialogWindowView.BaseDialogArgs args = new BaseDialogWindowView.BaseDialogArgs()
            {
                DialogTitle = "Confirm Software Update",
                DialogText = confirmationStr,
                LeftBtnText = $"Yes, update {targetDevCountStr}",
                LeftBtnAction = (_) => confirmCallback(),
                RightBtnText = "Cancel",
                RightBtnAction = (_) => completeCallback()
            };

            // start the process
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Invoke blocks until the UI thread has created and shown the window, so
                // ConfirmUpdate can be called from a non-UI thread; the empty action is the view's
                // own second argument.
                new BaseDialogWindowView(args, () => { }) { Owner = Application.Current.MainWindow }.Show();
            });
        }

        private void UpdateCompleteCallback()
        {
            // Rescanning first lets the widgets reflect the updated devices; BusyUpdating is then
            // released so the update and More Actions commands become available again.
            DiscoveryAgent.AsyncDiscoverDevices();
            BusyUpdating = false;
        }

        private bool FilterVisibleDevices(DeviceProperties device)
        {
            // don't display the device if it's not a valid panel, or if it doesn't match criteria toggled by the user
            if (device.DeviceType == null || ShowLinuxDevicesOnly && !FilterNonLinuxDevices(device))
            {
                // && binds tighter than ||, so a device is hidden when its DeviceType is null, or
                // when Linux-only mode is on and FilterNonLinuxDevices returns false. Example: a
                // typed device without the Linux revision text is shown only while
                // ShowLinuxDevicesOnly is false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determine if the device is running Linux
        /// </summary>
        /// <param name="device"> device properties of the newly scanned device list </param>
        /// <returns> true, if the device is running Linux </returns>
        private static bool FilterNonLinuxDevices(DeviceProperties device)
        {
            // Returns true when HardwareRevision contains the marker text or DeviceName is exactly
            // panel; these are the devices that Linux-only mode keeps.
            return device.HardwareRevision.Contains("Linux GV-Frame") || device.DeviceName == "panel";
        }
        /// <summary>
        /// Displays the window title text on the TitleBar, followed by the installer version.
        /// </summary>
        public string MainWindowTitle
        {
            get
            {
                // InstallerVersion is formatted through its string conversion; the
                // InstallerVersion setter raises this property so the title follows the version.
                return string.Format("{0} - {1}", AppSettings.WINDOW_TITLE_TEXT, InstallerVersion);
            }
        }

        /// <summary>
        /// The current view mode for the SystemDeviceView (determines device icon representation)
        /// </summary>
        public SystemViewModes SystemViewMode
        {
            get => _systemViewMode;
            set
            {
                // Both system visibility properties depend on the mode, so they are raised along
                // with it.
                if (_systemViewMode != value)
                {
                    _systemViewMode = value;
                    Notify(nameof(SystemViewMode));
                    Notify(nameof(SystemTreeViewVisibility));
                    Notify(nameof(SystemTouchViewVisibility));
                }
            }
        }

        public bool SystemTreeViewVisibility
        {
            // Both flags also require the system page to be active, so at most one of the two
            // views is shown, and neither is shown on other pages.
            get => CurrentView == ViewSelection.SystemDeviceView && SystemViewMode == SystemViewModes.TreeViewMode;
        }

        public bool SystemTouchViewVisibility
        {
            get => CurrentView == ViewSelection.SystemDeviceView && SystemViewMode == SystemViewModes.TouchViewMode;
        }

        private int DeviceScanIntervalMS { get; set; }

        /// <summary>
        /// Gets and sets the current device scan mode, each mode corresponds to a scan interval:
        /// 5 seconds, 20 seconds or 60 seconds.
        /// </summary>
        public ScanIntervalMode CurrentScanIntervalMode
        {
            // Backed directly by the persisted setting, with no field; the setter writes it and
            // reapplies the interval only when the value actually changes.
            get => (ScanIntervalMode)Settings.Default.RESCAN_INTERVAL_MODE;
            set
            {
                if (Settings.Default.RESCAN_INTERVAL_MODE != (int)value)
                {
                    Settings.Default.RESCAN_INTERVAL_MODE = (int)value;
                    SetScanInterval();
                    Notify(nameof(CurrentScanIntervalMode));
                }
            }
        }

        /// <summary>
        /// Function to set the periodic scanning interval of new devices based on user selection.
        /// </summary>
        private void SetScanInterval()
        {
            // Scanning is switched off first and turned back on only by a matching case. A stored
            // value outside the three modes therefore leaves periodic scanning disabled with the
            // previous interval. Example: Mode_20S sets 20000 ms and re-enables scanning.
            DiscoveryAgent.EnableScan = false;
            switch (CurrentScanIntervalMode)
            {
                case ScanIntervalMode.Mode_5S:
                    DiscoveryAgent.ScanIntervalMS = 5000;
                    DiscoveryAgent.EnableScan = true;
                    break;

                case ScanIntervalMode.Mode_20S:
                    DiscoveryAgent.ScanIntervalMS = 20000;
                    DiscoveryAgent.EnableScan = true;
                    break;

                case ScanIntervalMode.Mode_60S:
                    DiscoveryAgent.ScanIntervalMS = 60000;
                    DiscoveryAgent.EnableScan = true;
                    break;
            }
        }

        public int DisplayFontSize
        {
            get => Settings.Default.DISPLAY_FONT_SIZE;
            set
            {
                if (Settings.Default.DISPLAY_FONT_SIZE != value)
                {
                    Settings.Default.DISPLAY_FONT_SIZE = value;
                    Notify(nameof(DisplayFontSize));
                    // These three are raised by literal names rather than nameof, so renaming
                    // those properties would not be caught by the compiler.
                    Notify("FontSizeAsString");
                    Notify("IncFontSizeIsEnabled");
                    Notify("DecFontSizeIsEnabled");
                }
            }
        }

        /// <summary>
        /// This property enables whether the device list displays all connected devices, or
        /// only Linux devices.
        /// </summary>
        public bool ShowLinuxDevicesOnly
        {
            // Read on every FilterVisibleDevices call, so a change takes effect at the next
            // refresh.
            get => Settings.Default.SHOW_LINUX_DEVICES_ONLY;
            set
            {
                if (Settings.Default.SHOW_LINUX_DEVICES_ONLY != value)
                {
                    Settings.Default.SHOW_LINUX_DEVICES_ONLY = value;

                    // if toggling to show all devices, remove widget graph elements and clear device list
                    if (!Settings.Default.SHOW_LINUX_DEVICES_ONLY)
                    {
                        // An empty list makes every existing widget fail the MAC match, so all are
                        // queued for removal and none re-added; the next scan then repopulates
                        // under the new filter. Turning Linux-only mode on needs no clearing,
                        // because the next refresh's filter removes the non-Linux widgets.
                        RefreshDeviceViews(new List<DeviceProperties>());
                    }
                    Notify(nameof(ShowLinuxDevicesOnly));

                }
            }
        }

        public bool ConfigMenuVisibility
        {
            get => Settings.Default.CONFIG_MENU_VISIBILITY;
            set
            {
                if (Settings.Default.CONFIG_MENU_VISIBILITY != value)
                {
                    Settings.Default.CONFIG_MENU_VISIBILITY = value;
                    Notify(nameof(ConfigMenuVisibility));
                }
            }
        }

        /// <summary>
        /// Sets MainWindowView to the active window.
        /// </summary>
        public void SetMainWindowActive()
        {
            // BeginInvoke queues the activation at Background priority and returns at once, so the
            // window is activated after pending higher-priority UI work, not during this call.
            uiDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                MainWindowView.Instance.Activate();
            }));
        }
        /// <summary>
        /// Whether the full device description is displayed.
        /// </summary>
        public bool ShowDeviceDescription
        {
            get => Settings.Default.SHOW_FULL_DESCRIPTION;
            set
            {
                if (Settings.Default.SHOW_FULL_DESCRIPTION != value)
                {
                    Settings.Default.SHOW_FULL_DESCRIPTION = value;
                    Notify(nameof(ShowDeviceDescription));
                }
            }
        }
        /// <summary>
        /// The version of this installer.
        /// </summary>
        public GvVersion InstallerVersion
        {
            get => _installerVersion;
            set
            {
                if (_installerVersion != value)
                {
                    _installerVersion = value;
                    Notify(nameof(InstallerVersion));
                    // MainWindowTitle is derived from this value, so it is raised too.
                    Notify(nameof(MainWindowTitle));
                }
            }
        }

        /// <summary>
        /// Gets current device view mode.  0: SystemDeviceView, 1: MenuAudit, 2: SoftPanelAudit, 3: BririlorPanelAudit
        /// 4: NetworkConfigAudit, 5: CreateCF.
        /// </summary>
        public ViewSelection CurrentView
        {
            get => _currentView;
            set
            {
                if (_currentView != value)
                {
                    _currentView = value;
                    // The field is updated before the scan so SelectedAuditVM resolves to the
                    // newly chosen page. Example: switching to SoftPanelAuditView scans
                    // _softPanelAuditVM before any notification is raised.
                    RefreshAuditScan();
                    Notify(nameof(CurrentView));
                    Notify(nameof(SelectedAuditVM)); // updates the selected audit page
                    Notify(nameof(SystemViewVisibility));
                    Notify(nameof(SystemTreeViewVisibility));
                    Notify(nameof(SystemTouchViewVisibility));
                    Notify(nameof(AuditViewVisibility));
                    Notify(nameof(CreateCFViewVisibility));
                    Notify(nameof(MenuAuditSelected));
                    Notify(nameof(SoftPanelAuditSelected));
                    Notify(nameof(BririlorAuditSelected));
                    Notify(nameof(NetConfigAuditSelected));
                }
            }
        }

        /// <summary>
        /// Directives defining the view region the user has selected from the TopMenuBar.
        /// </summary>
        public bool SystemViewVisibility => CurrentView == ViewSelection.SystemDeviceView;
        /// <summary>
        /// True for the four audit pages only; SystemDeviceView and CreateCFView are excluded,
        /// matching the cases where SelectedAuditVM is null.
        /// </summary>
        public bool AuditViewVisibility => CurrentView == ViewSelection.MenuAuditView
                                        || CurrentView == ViewSelection.SoftPanelAuditView
                                        || CurrentView == ViewSelection.BririlorAuditView
                                        || CurrentView == ViewSelection.NetConfigAuditView;

        // Which audit page is selected
        public bool MenuAuditSelected => CurrentView == ViewSelection.MenuAuditView;
        public bool SoftPanelAuditSelected => CurrentView == ViewSelection.SoftPanelAuditView;
        public bool BririlorAuditSelected => CurrentView == ViewSelection.BririlorAuditView;
        public bool NetConfigAuditSelected => CurrentView == ViewSelection.NetConfigAuditView;

        public bool CreateCFViewVisibility => CurrentView == ViewSelection.CreateCFView;

        /// <summary>
        /// The enums associated with the ViewSelection.
        /// </summary>
        public enum ViewSelection
        {
            /// <summary>
            /// Member order gives the numeric values listed in the CurrentView summary; the field's
            /// default is SystemDeviceView, so the window opens on the device page.
            /// </summary>
            SystemDeviceView,
            MenuAuditView,
            SoftPanelAuditView,
            BririlorAuditView,
            NetConfigAuditView,
            CreateCFView
        }

        public ISystemDevice SelectedDevice
        {
            get => _selectedDevice;
            set
            {
                if (_selectedDevice != value)
                {
                    // Selection state is also stored on the devices: the old one is cleared before
                    // the new one is flagged, so this setter leaves at most one device marked.
                    if (_selectedDevice != null) { _selectedDevice.IsSelected = false; }

                    _selectedDevice = value;

                    if (_selectedDevice != null) { _selectedDevice.IsSelected = true; }
                    Notify(nameof(SelectedDevice));
                    Notify(nameof(SelectedIsValid));
                    Notify(nameof(SelectedIsDevice));
                    Notify(nameof(DeviceInfoTitle));
                    Notify(nameof(MoreActionsAvailable));
                    Notify(nameof(UpdateAvailable));
                    Notify(nameof(UpdateButtonText));
                }
            }
        }
        /// <summary>
        /// Directives right-hand control panel, that display device info.
        /// </summary>
        public bool SelectedIsValid => _selectedDevice != null;
        /// <summary>
        /// Requires a DeviceModel that has Props; a group, or a device without properties, does not
        /// count as a device.
        /// </summary>
        public bool SelectedIsDevice => SelectedIsValid && SelectedDevice is DeviceModel deviceModel && deviceModel.Props != null;
        public string DeviceInfoTitle
        {
            get
            {
                // A null selection, or a type that is neither model, falls through to the prompt
                // text.
                if (SelectedDevice is DeviceModel)
                    return "Device Info:";
                else if (SelectedDevice is DeviceGroupModel)
                    return "Device Group Info:";
                else
                    return "Select a device to see information about it.";
            }
        }

        /// <summary>
        /// Directives "More Actions" button.
        /// </summary>
        public bool MoreActionsAvailable => SelectedIsDevice && !BusyUpdating;

        /// <summary>
        /// Directives the Update Device process
        /// </summary>
        public bool BusyUpdating { get; private set; } = false;
        /// <summary>
        /// Unlike MoreActionsAvailable, this accepts groups as well as single devices, because
        /// UpdateSelectedDevice handles both.
        /// </summary>
        public bool UpdateAvailable => SelectedIsValid && !BusyUpdating;
        /// <summary>
        /// Groups show the system update text; everything else, including no selection, shows the
        /// single-device text.
        /// </summary>
        public string UpdateButtonText => SelectedDevice is DeviceGroupModel
                                            ? Resources.SYSTEM_UPDATE_BUTTON_TEXT
                                            : Resources.DEVICE_UPDATE_BUTTON_TEXT;

        /// <summary>
        /// Gets/Sets the CsNetworkDeviceAgent.DiscoveryAgent.
        /// </summary>
        public DiscoveryAgent DiscoveryAgent
        {
            get => _discoveryAgent;
            set
            {
                if (_discoveryAgent != value)
                {
                    _discoveryAgent = value;
                    Notify(nameof(DiscoveryAgent));
                }
            }
        }

        // System device MVM.
        public SystemViewModel SystemVModel
        {
            get => _systemVModel;
            set
            {
                if (_systemVModel != value)
                {
                    _systemVModel = value;
                    Notify(nameof(SystemVModel));
                }
            }
        }

        /// <summary>
        /// Page VMs.
        /// </summary>
        public static PanelCFVM PanelCF { get => _panelCFVM; }
        /// <summary>
        /// Returns null for SystemDeviceView and CreateCFView, so callers must check the current
        /// view first, as RefreshAuditScan does.
        /// </summary>
        public AuditPageVM SelectedAuditVM
        {
            get
            {
                switch (CurrentView)
                {
                    case ViewSelection.MenuAuditView:
                        return _menuAuditVM;
                    case ViewSelection.SoftPanelAuditView:
                        return _softPanelAuditVM;
                    case ViewSelection.BririlorAuditView:
                        return _bririlorPanelAuditVM;
                    case ViewSelection.NetConfigAuditView:
                        return _netConfigAuditVM;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Creates the shared object on the first call and returns that same object afterwards.
        /// </summary>
        public static MainWindowVM Instance()
        {
            if (_instance == null)
            {
                _instance = new MainWindowVM();
            }
            return _instance;
        }

        /////////////////
        /// Commanding //
        /////////////////
        #region Commands

        // navigation buttons
        public ICommand ConfigWindowLauncherBtnCmd { get; private set; }
        public ICommand TouchViewDeviceBtnCmd { get; private set; }
        public ICommand SystemViewBtnCmd { get; private set; }
        public ICommand MenuAuditBtnCmd { get; private set; }
        public ICommand SoftPanelBtnCmd { get; private set; }
        public ICommand BririlorPanelBtnCmd { get; private set; }
        public ICommand NetConfigBtnCmd { get; private set; }
        public ICommand CreateCFBtnCmd { get; private set; }
        public ICommand ExitBtnCmd { get; private set; }

        // button dispatchers for buttons on device context
        public ICommand RescanBtnCmd { get; private set; }
        public ICommand MoreActionsBtnCmd { get; private set; }
        public ICommand UpdateDeviceBtnCmd { get; private set; }

        // button dispatchers for device buttons on DeviceInfo pane
        public ICommand UpdateDeviceInfoCmd { get; private set; }
        public ICommand DiscardChangesCmd { get; private set; }
        #endregion
        private void InitializeCommands()
        {
            // RelayCommand receives the execute delegate first and, where given, an enable
            // condition second. Each page button is disabled while its page is already shown, and
            // the update and More Actions buttons follow UpdateAvailable and MoreActionsAvailable.
            ConfigWindowLauncherBtnCmd = new RelayCommand(o => ExecConfigWindowLauncherBtnCmd(o));
            TouchViewDeviceBtnCmd = new RelayCommand(o => ExecTouchViewDeviceBtnCmd(o));
            SystemViewBtnCmd = new RelayCommand(o => ExecSystemViewBtnCmd(o));
            MenuAuditBtnCmd = new RelayCommand(o => ExecMenuAuditBtnCmd(o), o => !MenuAuditSelected);
            SoftPanelBtnCmd = new RelayCommand(o => ExecSoftPanelBtnCmd(o), o => !SoftPanelAuditSelected);
            BririlorPanelBtnCmd = new RelayCommand(o => ExecBririlorPanelBtnCmd(o), o => !BririlorAuditSelected);
            NetConfigBtnCmd = new RelayCommand(o => ExecNetConfigBtnCmd(o), o => !NetConfigAuditSelected);
            CreateCFBtnCmd = new RelayCommand(o => ExecCreateCFBtnCmd(o), o => !CreateCFViewVisibility);
            ExitBtnCmd = new RelayCommand(o => ExecExitBtnCmd(o));

            RescanBtnCmd = new RelayCommand(o => ExecRescanBtnCmd(o));
            MoreActionsBtnCmd = new RelayCommand(o => ExecMoreActionsBtnCmd(o), o => MoreActionsAvailable);
            UpdateDeviceBtnCmd = new RelayCommand(o => ExecUpdateDeviceBtnCmd(o), o => UpdateAvailable);

            UpdateDeviceInfoCmd = new RelayCommand(o => ExecUpdateDeviceInfoCmd(o));
            DiscardChangesCmd = new RelayCommand(o => ExecDiscardChangesCmd(o));
        }

        // command execute methods
        #region Executes
        private void ExecConfigWindowLauncherBtnCmd(object d)
        {
            ConfigWindowView.GetInstance().Owner = Application.Current.MainWindow;
            ConfigWindowView.GetInstance().Show();
        }
        private void ExecSystemViewBtnCmd(object d)
        {
            CurrentView = ViewSelection.SystemDeviceView;
        }
        private void ExecMenuAuditBtnCmd(object d)
        {
            CurrentView = ViewSelection.MenuAuditView;
        }
        private void ExecSoftPanelBtnCmd(object d)
        {
            CurrentView = ViewSelection.SoftPanelAuditView;
        }
        private void ExecBririlorPanelBtnCmd(object d)
        {
            CurrentView = ViewSelection.BririlorAuditView;
        }
        private void ExecNetConfigBtnCmd(object d)
        {
            CurrentView = ViewSelection.NetConfigAuditView;
        }
        private void ExecCreateCFBtnCmd(object d)
        {
            CurrentView = ViewSelection.CreateCFView;
            // The disk list is repopulated every time the page is opened, after the view switch.
            PanelCF.PopulateDiskStatusList();
        }
        private void ExecExitBtnCmd(object d)
        {
            ExitConfirmDialogView exitConfirmView = new ExitConfirmDialogView() { Owner = Application.Current.MainWindow };
            exitConfirmView.Show();
        }
        private void ExecTouchViewDeviceBtnCmd(object o)
        {
            // The command parameter must be an ISystemDevice or null; null clears the selection,
            // and any other type throws InvalidCastException.
            SelectedDevice = (ISystemDevice)o;
            // updates the config menu's bindings
            Notify("SelectedItem");
        }
        private void ExecGatewayAddressCmd(object o)
        {
        }

        /// <summary>
        /// Requires the selection to be a DeviceModel. The scanned values are left untouched after
        /// sending. Example: changing Location from Lab to Studio sends Studio. The next scan keeps
        /// Display at Studio, since it differed from Lab, and sets Location to Studio, so the pair
        /// matches again.
        /// </summary>
        private void ExecUpdateDeviceInfoCmd(object o)
        {
            if (MessageBox.Show("Are you sure you want to Update Device Info?",
                "Update Device Info", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                DeviceModel tmpDevice = SelectedDevice as DeviceModel;
                var message = new ConfigurationRequest();
                // The MAC entry is always added first. The request goes to the scanned IP rather
                // than the edited one, so it reaches the device at the address it currently
                // answers on.
                PhysicalAddress tmpMAC = tmpDevice.Props.DeviceMACAddress;
                string tmpIPAddress = tmpDevice.Props.DeviceIPAddress;

                MACAddress macMsg = new MACAddress(tmpMAC);
                message.addMessage(macMsg);

                // Only send Device Name if it changed.  Also pad the string if it is smaller in length.
                string newName = tmpDevice.Props.DeviceAliasDisplay;
                string oldName = tmpDevice.Props.DeviceAlias;
                if (newName != oldName)
                {
                    while (newName.Length < oldName.Length)
                    {
                        // Example: old alias Studio-Rack-12 (14 characters) and new alias Rack2
                        // (5) give Rack2 followed by nine NUL characters; a new value that is not
                        // shorter is sent unpadded.
                        newName += '\0';
                    }
                    var swapName = new DeviceName(newName);
                    message.addMessage(swapName);
                }

                // Only send IPAddress/SubnetMask/GatewayAddress if any changed.
                string newIP = tmpDevice.Props.DeviceIPAddressDisplay;
                string oldIP = tmpDevice.Props.DeviceIPAddress;
                string newSM = tmpDevice.Props.SubnetMaskDisplay;
                string oldSM = tmpDevice.Props.SubnetMask;
                string newGW = tmpDevice.Props.GatewayAddressDisplay;
                string oldGW = tmpDevice.Props.GatewayAddress;
                // The three addresses travel together: if only the subnet mask was edited, the
                // request still carries the unchanged IP and gateway Display values.
                if (newIP != oldIP || newSM != oldSM || newGW != oldGW)
                {
                    var primaryNetwork = new PrimaryNetworkAddress(newIP, newSM, newGW);
                    message.addMessage(primaryNetwork);
                }

                // Only send Location if it changed.  Also pad the string if it is smaller in length.
                string newLocation = tmpDevice.Props.LocationDisplay;
                string oldLocation = tmpDevice.Props.Location;
                if (newLocation != oldLocation)
                {
                    while (newLocation.Length < oldLocation.Length)
                    {
                        newLocation += '\0';
                    }
                    var location = new Location(newLocation);
                    message.addMessage(location);
                }

                // Only send AssetTag if it changed.  Also pad the string if it is smaller in length.
                string newTag = tmpDevice.Props.AssetTagDisplay;
                string oldTag = tmpDevice.Props.AssetTag;
                if (newTag != oldTag)
                {
                    while (newTag.Length < oldTag.Length)
                    {
                        newTag += '\0';
                    }
                    var tag = new AssetTag(newTag);
                    message.addMessage(tag);
                }

                // Prepend a subsystem index of 0 as the header of the request.
                SubsystemIndex subsystemIndex = new SubsystemIndex(0);
                byte[] header = subsystemIndex.Get();
                int headerSize = subsystemIndex.MessageSize;
                byte[] payload = message.GetMessage();
                int payloadSize = message.MessageSize;
                int size = headerSize + payloadSize;
                byte[] msgArray = new byte[size];

                // Concatenates header then payload. Example: with a 3-byte header and a 10-byte
                // payload, size is 13, bytes 0 to 2 come from the header and msgArray[5] takes
                // payload[2].
                for (int i = 0; i < size; ++i)
                {
                    if (i < headerSize)
                    {
                        msgArray[i] = header[i];
                    }
                    else
                    {
                        msgArray[i] = payload[i - headerSize];
                    }
                }

                // With no edits, the request still goes out carrying the header and the MAC entry.
                // CLIENT_PORT is narrowed to short for the call.
                DiscoveryAgent.SendRequest(msgArray, size, tmpIPAddress, (short)DiscoveryAgent.CLIENT_PORT);
            }
        }

        private void ExecDiscardChangesCmd(object o)
        {
            DeviceModel selectedDevice = SelectedDevice as DeviceModel;
            // Copies each scanned value back over its Display copy, discarding pending edits;
            // requires the selection to be a DeviceModel.
            selectedDevice.Props.DeviceAliasDisplay = selectedDevice.Props.DeviceAlias;
            selectedDevice.Props.LocationDisplay = selectedDevice.Props.Location;
            selectedDevice.Props.AssetTagDisplay = selectedDevice.Props.AssetTag;
            selectedDevice.Props.DeviceIPAddressDisplay = selectedDevice.Props.DeviceIPAddress;
            selectedDevice.Props.SubnetMaskDisplay = selectedDevice.Props.SubnetMask;
            selectedDevice.Props.GatewayAddressDisplay = selectedDevice.Props.GatewayAddress;
        }

        private void ExecRescanBtnCmd(object d)
        {
            // Starts a discovery pass at once, independent of the periodic interval; its results
            // arrive through RefreshDeviceViews.
            DiscoveryAgent.AsyncDiscoverDevices();
        }

        private void ExecMoreActionsBtnCmd(object d)
        {
            // Checked again because Execute can be invoked without its enable condition being
            // consulted.
            if (SelectedIsDevice)
            {
                new MoreActionsWindowView(SelectedDevice as DeviceModel) { Owner = Application.Current.MainWindow }.Show();
            }
        }

        private void ExecUpdateDeviceBtnCmd(object d)
        {
            // The constructor also hands this method to SystemViewModel, so update requests from
            // the device view and from this button share the BusyUpdating guard.
            UpdateSelectedDevice();
        }

        #endregion
    }
}
