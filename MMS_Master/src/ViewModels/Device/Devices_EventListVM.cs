/*
 * Drives the device event-list page. It picks an enabled external device and fetches that device's
 * folder, clip and event lists. It then lets the operator build the event list from clips through
 * edit operations that have a one-step undo. Subscribe queues handler setup and source selection
 * on the dispatcher; SelectSource hands list fetching to a background task, and the
 * Get…InMainThread helpers send each fetch back to the UI thread, where ListReady handlers raise
 * property changes for the bindings. MasterEventIndex is shared by selection, editing and
 * auto-load, and DeferAutoLoadClip holds back cueing until a run of index changes ends.
 */
namespace MMS_Master.ViewModels.Device
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using CplClient;
    using CsLib;
    using Devices;
    using Devices.CplParameters;
    using LogNut;
    using MMS_Master.CustomControls;
    using MMS_Master.Localization;
    using MMS_Master.Pages;
    using MMS_Master.Pages.DevicePages;
    using MMS_Master.Pages.EngSetup;
    using MMS_Master.ViewModels;
    using SharedEnums;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using System.Windows.Forms;

    public class Devices_EventListVM : Pages.PageModelBase
    {
        /// <summary>
        /// Guards the lazy creation in Instance. It is static, so every object of this class shares
        /// one lock.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// Assigned by every constructor call, not only by Instance, so it refers to the most
        /// recently constructed view model.
        /// </summary>
        private static Devices_EventListVM _instance;

        /// <summary>
        /// Returned by ClipList and FolderList while no list is attached, so bindings get an empty
        /// collection instead of null. One static collection serves every object and every caller,
        /// so nothing should add items to it.
        /// </summary>
        private static readonly ObservableCollection<ListItem> EmptyCollection
            = new ObservableCollection<ListItem>();

        /// <summary>
        /// Returned by EventList while either the clip list or the event list is missing. It is
        /// shared statically like EmptyCollection.
        /// </summary>
        private static readonly ObservableCollection<ListExtDevEvent.ExtDevEventDispItem> EmptyEvtCollection
            = new ObservableCollection<ListExtDevEvent.ExtDevEventDispItem>();

        #region ===== Thumbnail =====

        /// <summary>
        /// Returned by ThumbnailClips while no clip list is attached.
        /// </summary>
        private static readonly ObservableCollection<ListClips.ListDispItem> EmptyThumbnailCollection =
            new ObservableCollection<ListClips.ListDispItem>();

        #endregion ===== Thumbnail =====

        #region Auto Loading of Clip into Preview DDR

        /// <summary>
        /// Number of DeferAutoLoadClip scopes currently open. While it is above zero,
        /// AutoLoadCurrentClip does nothing. The setter is public, so code outside the scopes can
        /// change it too.
        /// </summary>
        public int AutoLoadCurrentClipDeferCount { get; set; }

        /// <summary>
        /// Scope object for deferring auto-load. Constructing it raises the parent's defer count;
        /// disposing it lowers the count and asks for an auto-load. Nested scopes therefore give at
        /// most one cue, when the outermost one closes. Example: two nested scopes take the count
        /// 0→1→2. The inner dispose drops it to 1 and loads nothing. The outer dispose drops it to
        /// 0 and calls LoadClip if auto-load is on.
        /// </summary>
        private class AutoLoadClipDeferer : IDisposable
        {
            public Devices_EventListVM Parent { get; private set; }

            public AutoLoadClipDeferer(Devices_EventListVM parent)
            {
                Parent = parent;
                Parent.AutoLoadCurrentClipDeferCount++;
            }

            /// <summary>
            /// Runs only when Dispose was never called, because Dispose suppresses finalization. It
            /// then performs the same decrement and auto-load attempt.
            /// </summary>
            ~AutoLoadClipDeferer()
            {
                Dispose(false);
            }

            /// <summary>
            /// Both the explicit Dispose and the finalizer end here. The disposing flag is not
            /// consulted, so the work is identical on both paths.
            /// </summary>
            private void Dispose(bool disposing)
            {
                Parent.AutoLoadCurrentClipDeferCount--;

                Parent.AutoLoadCurrentClip();
            }

            /// <summary>
            /// Explicit interface implementation, so it is reached through IDisposable, as a using
            /// block does.
            /// </summary>
            void IDisposable.Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Meant to wrap changes to MasterEventIndex in a using block, as InsertAfter, Delete and
        /// ExecuteEventItemSelect do. The cue then comes from the close of the block, not from each
        /// setter call.
        /// </summary>
        public IDisposable DeferAutoLoadClip()
        {
            return new AutoLoadClipDeferer(this);
        }

        /// <summary>
        /// Cues the selected row only when auto-load is on and no defer scope is open. It is called
        /// from the MasterEventIndex setter when the value changes, and from every scope dispose
        /// whether or not the index changed.
        /// </summary>
        private void AutoLoadCurrentClip()
        {
            if (IsAutoLoadOn && !(AutoLoadCurrentClipDeferCount > 0))
            {
                LoadClip();
            }
        }

        /// <summary>
        /// Cues the device to the selected row as a 1-based 16-bit event number. Example:
        /// MasterEventIndex 4 becomes event 5, sent as the two bytes BitConverter produces in the
        /// machine's byte order (05 00 on little-endian). Convert.ToInt16 throws OverflowException
        /// past index 32766. The call goes through the static Instance's selected device, not this
        /// object's.
        /// </summary>
        public void LoadClip()
        {
            short eventNumber = Convert.ToInt16(MasterEventIndex + 1);
            byte[] data = BitConverter.GetBytes(eventNumber);
            Instance.SelectedExtDevice.Extra.CueEvent(data);
        }

        /// <summary>
        /// Sends event number 0 through the same CueEvent call that LoadClip uses, as two zero
        /// bytes.
        /// </summary>
        public void CueClip()
        {
            byte[] data = BitConverter.GetBytes(Convert.ToInt16(0));
            Instance.SelectedExtDevice.Extra.CueEvent(data);
        }

        #endregion Auto Loading of Clip into Preview DDR

        /// <summary>
        /// Set by Subscribe when the control surface id changes after the first visit. The same
        /// Subscribe call clears it again a few steps later.
        /// </summary>
        public bool requiresDevicePrefRefresh = false;

        /// <summary>
        /// Stays true until the first Subscribe finishes. A surface change seen on the first visit
        /// therefore does not flag a preference refresh.
        /// </summary>
        private bool firstTimeIntoMenu = true;

        /// <summary>
        /// Immutable record of the last edit, kept for the single-step undo. It holds the event
        /// item involved, the row index at the time, and the operation. The default struct value
        /// has a null item, index 0 and the enum's zero value.
        /// </summary>
        public struct PrevOperationItem
        {
            private ListExtDevEvent.ExtDevEventDispItem item;
            private int index;
            private E_EditCtrlOperation operation;

            public ListExtDevEvent.ExtDevEventDispItem Item
            {
                get { return item; }
            }

            public int Index
            {
                get { return index; }
            }

            public E_EditCtrlOperation Operation
            {
                get { return operation; }
            }

            public PrevOperationItem(ListExtDevEvent.ExtDevEventDispItem item, int index, E_EditCtrlOperation operation)
            {
                this.item = item;
                this.index = index;
                this.operation = operation;
            }
        }

        #region ===== Constructor =====

        /// <summary>
        /// Registers itself as the shared instance and adds four view flags with index 2 on,
        /// matching viewText[2] as the starting list view. It then builds the commands. An
        /// exception is logged and swallowed, which leaves the object only partly set up.
        /// </summary>
        public Devices_EventListVM()
        {
            try
            {
                _instance = this;
                // Five knob slots are allocated with none filled in, and no master knob is
                // assigned yet.
                this.KnobControls = new MMS_Knob_Control[5];
                this.MasterKnobControl = null;

                //Set the default image mode.
                ViewList.Add(false);
                // ViewList indexes 0–3 line up with the viewText keys, so these four adds give one
                // flag per view.
                ViewList.Add(false);
                ViewList.Add(true);
                ViewList.Add(false);
                CurrListView = viewText[2];
                this.InitializeCommands();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #endregion ===== Constructor =====

        #region ===== PageModelBase Pages_Abstract =====

        /// <summary>
        /// Lazy accessor guarded by syncLock. It constructs an object only when none has been built
        /// yet, because the constructor itself assigns _instance.
        /// </summary>
        public static Devices_EventListVM Instance
        {
            get
            {
                lock (Devices_EventListVM.syncLock)
                {
                    if (_instance == null)
                        _instance = new Devices_EventListVM();

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Called when the page is shown. The direct part refreshes device names and images,
        /// records the control surface id and picks the list view. The queued part runs later on
        /// the UI thread: it installs device handlers, clears oldSelectedExtDevice so the lists are
        /// fetched afresh, chooses an enabled device, selects it and hooks the clip browser.
        /// Exceptions are logged, and base.Subscribe still runs.
        /// </summary>
        public override void Subscribe()
        {
            try
            {
                // The lock covers only queuing the delegate, not running it.
                lock (this)
                {
                    // Queued at Background priority, so on the UI thread this block runs only
                    // after the rest of Subscribe has finished, including RefreshDevicesProperties
                    // and SelectListViewForRenlerix below.
                    Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                           (Action)delegate
                                               {
                                                   // Clearing this makes GetFolderList, GetClipList and
                                                   // GetEventList take their full resubscribe path on
                                                   // the next selection, even for the same device.
                                                   oldSelectedExtDevice = null;
                                                   AddDeviceHandlers();
                                                   ResetSelectedExtDev(); //only place where we would need to reset is inside here.
                                                   SelectSource(SelectedExtDevice);
                                                   SubscribeClipBrowserListItems();
                                               });
                }

                // Runs before the queued block, so it works on the device selected during the
                // previous visit. If that device is null, only the per-device names and images are
                // refreshed.
                RefreshDevicesProperties();

                SetSourceNameFromLogicalSourceList();

                // The surface id property is converted to CtrlSurfaceIDType. A change is stored,
                // and after the first visit it also flags a preference refresh.
                if (SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property != null)
                {
                    if (surface != (CtrlSurfaceIDType)Enum.ToObject(typeof(CtrlSurfaceIDType), SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property))
                    {
                        CtrlSurfaceIDType temp = (CtrlSurfaceIDType)Enum.ToObject(typeof(CtrlSurfaceIDType), SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property);
                        surface = temp;
                        if (!firstTimeIntoMenu)
                        {
                            requiresDevicePrefRefresh = true;
                        }
                    }
                }

                // The flag is only reset here; no other action follows from it in this method.
                if (requiresDevicePrefRefresh)
                {
                    requiresDevicePrefRefresh = false;
                }

                SelectListViewForRenlerix();
                firstTimeIntoMenu = false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            // Runs even when the try block threw, because the catch only logs.
            base.Subscribe();
        }

        /// <summary>
        /// Reverses Subscribe. It detaches the clip browser and per-device handlers and releases
        /// the folder, clip and event lists, which sets each field to null. It then closes the clip
        /// store and hides the image view panel. Afterwards ClipList, FolderList and EventList
        /// return the shared empty collections.
        /// </summary>
        public override void Unsubscribe()
        {
            UnsubscribeClipBrowserListItems();

            this.UnSubscribeExtDevs();

            UnsubscribeFolderList();
            UnsubscribeClipList();
            UnsubscribeEventList();

            // Called on every unsubscribe, whatever the device type; SelectTheSource initializes
            // the clip store only for CG devices.
            ClipStoreExtDev.Instance.CloseInThread();

            DisplayImageViewPanel = false;

            base.Unsubscribe();
        }

        /// <summary>
        /// For each external device, it refreshes image values and the device name, then sets
        /// MenuName from the logical source list. A source whose LogicalMachineID equals the device
        /// ID wins. Otherwise the LogicalDeviceName of the device at slot ID−1 is used, or an empty
        /// string if that name is null. Last, the selected device takes its image and name from its
        /// own slot. Example: device ID 3 with no matching source reads slot 2's logical name.
        /// </summary>
        private void RefreshDevicesProperties()
        {
            int slotNum;
            for (int i = 0; i < SystemResources.Frame.ExternalDevices.Count; i++)
            {
                SystemResources.Frame.ExternalDevices[i].UpdateImageRenlerixValues();
                SystemResources.Frame.ExternalDevices[i].UpdateDeviceName();

                ObservableCollection<ListSrcAliasNames.SourceDispItem> logSrcCol = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
                bool deviceNameWasFoundInSrcList = false;

                foreach (ListSrcAliasNames.SourceDispItem sourceItem in logSrcCol)
                {
                    // Only IDs from 1 to Count−1 are matched, so with five devices a source with
                    // LogicalMachineID 5 is skipped. There is no break, so when several sources
                    // match, the last one sets the name.
                    if (sourceItem.LogicalMachineID >= 1 && sourceItem.LogicalMachineID < SystemResources.Frame.ExternalDevices.Count)
                    {
                        if ((SystemResources.Frame.ExternalDevices[i].ID) == sourceItem.LogicalMachineID)
                        {
                            SystemResources.Frame.ExternalDevices[i].MenuName = sourceItem.Name;
                            deviceNameWasFoundInSrcList = true;
                        }
                    }
                }

                if (!deviceNameWasFoundInSrcList)
                {
                    // Device IDs are 1-based and the collection is 0-based, hence the minus one.
                    // IDs outside 1..Count leave MenuName as it was.
                    slotNum = (SystemResources.Frame.ExternalDevices[i].ID) - 1;
                    if (slotNum >= 0 && slotNum < SystemResources.Frame.ExternalDevices.Count)
                    {
                        if (SystemResources.Frame.ExternalDevices[slotNum].Extra.LogicalDeviceName.Property == null)
                        {
                            SystemResources.Frame.ExternalDevices[i].MenuName = "";
                        }
                        else
                        {
                            SystemResources.Frame.ExternalDevices[i].MenuName = SystemResources.Frame.ExternalDevices[slotNum].Extra.LogicalDeviceName.Property.ToString();
                        }
                    }
                }
            }

            // The remaining steps concern only the selected device. They are skipped when it is
            // null or its ID falls outside the collection.
            if (SelectedExtDevice == null)
                return;

            slotNum = SelectedExtDevice.ID - 1;
            if (slotNum >= SystemResources.Frame.ExternalDevices.Count || slotNum < 0)
                return;

            SelectedExtDevice.DeviceImage = SystemResources.Frame.ExternalDevices[slotNum].DeviceImage;

            // A null DeviceProtName leaves DevName unchanged.
            if (SystemResources.Frame.ExternalDevices[slotNum].Extra.DeviceProtName.Property == null)
                return;

            string deviceProtName = SystemResources.Frame.ExternalDevices[slotNum].Extra.DeviceProtName.Property.ToString();
            // An empty protocol name falls back to the slot's logical device name.
            if (deviceProtName.CompareTo("") != 0)
                SelectedExtDevice.DevName = deviceProtName;
            else
                SelectedExtDevice.DevName = SystemResources.Frame.ExternalDevices[slotNum].Extra.LogicalDeviceName.Property.ToString();
        }

        /// <summary>
        /// Applies the same naming rule as the loop in RefreshDevicesProperties, to the selected
        /// device alone.
        /// </summary>
        private void SetSourceNameFromLogicalSourceList()
        {
            if (SelectedExtDevice == null)
                return;

            ObservableCollection<ListSrcAliasNames.SourceDispItem> logSrcCol = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
            bool deviceNameWasFoundInSrcList = false;

            // Unlike the loop in RefreshDevicesProperties, this one stops at the first match, so
            // the first matching source sets the name.
            foreach (ListSrcAliasNames.SourceDispItem sourceItem in logSrcCol)
            {
                if (sourceItem.LogicalMachineID >= 1 && sourceItem.LogicalMachineID < SystemResources.Frame.ExternalDevices.Count)
                {
                    if (SelectedExtDevice.ID == sourceItem.LogicalMachineID)
                    {
                        SelectedExtDevice.MenuName = sourceItem.Name;
                        deviceNameWasFoundInSrcList = true;
                        break;
                    }
                }
            }

            if (!deviceNameWasFoundInSrcList)
            {
                int slotNum = SelectedExtDevice.ID - 1;
                if (slotNum >= 0 && slotNum < SystemResources.Frame.ExternalDevices.Count)
                {
                    if (SystemResources.Frame.ExternalDevices[slotNum].Extra.LogicalDeviceName.Property == null)
                    {
                        SelectedExtDevice.MenuName = "";
                    }
                    else
                    {
                        SelectedExtDevice.MenuName = SystemResources.Frame.ExternalDevices[slotNum].Extra.LogicalDeviceName.Property.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Hooks property-changed handlers on each device, on its Extra and on its acquired info,
        /// and attaches UpdateDeviceName to each DeviceProtName. Every call adds one more
        /// UpdateDeviceName subscription per device. Each Subscribe needs a matching Unsubscribe to
        /// keep it to one.
        /// </summary>
        public void AddDeviceHandlers()
        {
            foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
            {
                extDev.AddPropertyChangedEventHandler();
                extDev.Extra.AddPropertyChangedEventHandler();
                extDev.Extra.ExternalDeviceAcquiredDeviceInfo.AddPropertyChangedEventHandler();

                // The cast throws InvalidCastException if DeviceProtName is not a DeviceProperty.
                // The exception would end the loop early.
                DeviceProperty devProp = (DeviceProperty)extDev.Extra.DeviceProtName;
                devProp.PropertyChanged += UpdateDeviceName;
            }
        }

        /// <summary>
        /// Mirror of AddDeviceHandlers. An exception part-way through is logged, and the devices
        /// after it keep their handlers.
        /// </summary>
        public void UnSubscribeExtDevs()
        {
            try
            {
                foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                {
                    extDev.RemovePropertyChangedEventHandler();
                    extDev.Extra.RemovePropertyChangedEventHandler();
                    extDev.Extra.ExternalDeviceAcquiredDeviceInfo.RemovePropertyChangedEventHandler();

                    DeviceProperty devProp = (DeviceProperty)extDev.Extra.DeviceProtName;
                    devProp.PropertyChanged -= UpdateDeviceName;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Raised when any device's protocol name changes. It acts only when the sender's DID
        /// matches the selected device's, and then reruns the full refresh for all devices.
        /// </summary>
        private void UpdateDeviceName(object sender, PropertyChangedEventArgs e)
        {
            if (SelectedExtDevice != null && (sender as DeviceProperty).DID == SelectedExtDevice.DID)
            {
                RefreshDevicesProperties();
            }
        }

        #endregion PageModelBase Pages_Abstract

        #region === Clip Browser List Events ===

        /// <summary>
        /// Looks up the ClipsList control on the page singleton by name and watches its
        /// current-item changes. If no control by that name is found, nothing is hooked.
        /// </summary>
        private void SubscribeClipBrowserListItems()
        {
            clipBrowserList = Devices_EventList.Instance.FindName("ClipsList") as ItemsControl;

            if (clipBrowserList != null)
            {
                clipBrowserList.Items.CurrentChanged += OnClipBrowserListItemsCurrentChanged;
            }
        }

        private void UnsubscribeClipBrowserListItems()
        {
            clipBrowserList = Devices_EventList.Instance.FindName("ClipsList") as ItemsControl; ;

            if (clipBrowserList != null)
            {
                clipBrowserList.Items.CurrentChanged -= OnClipBrowserListItemsCurrentChanged;
            }
        }

        /// <summary>
        /// On every current-item change, the control is looked up again and scrolled to the top.
        /// </summary>
        private void OnClipBrowserListItemsCurrentChanged(object sender, EventArgs e)
        {
            try
            {
                clipBrowserList = Devices_EventList.Instance.FindName("ClipsList") as ItemsControl;
                ClipBrowserListUpdate(clipBrowserList);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #endregion === Clip Browser List Events ===

        #region ===== Commands =====

        /// <summary>
        /// Wraps each Execute method in a RelayCommand. The parameter the view binds arrives in the
        /// sender argument.
        /// </summary>
        private void InitializeCommands()
        {
            this.ExtDevSelect = new RelayCommand(ExecuteExtDevSelect);
            this.EditCtrlOpSelect = new RelayCommand(ExecuteEditCtrlOpSelect);
            this.RunEvent = new RelayCommand(ExecuteRunEvent);
            this.StopEvent = new RelayCommand(ExecuteStopEvent);
            this.SetMarkInEvent = new RelayCommand(ExecuteSetMarkInEvent);
            this.CueEvent = new RelayCommand(ExecuteCueEvent);
            this.EventItemSelect = new RelayCommand(ExecuteEventItemSelect);
            this.ClipItemSelect = new RelayCommand(ExecuteClipItemSelect);
            this.PrevNextEventSelect = new RelayCommand(ExecutePrevNextEventSelect);
            this.Refresh = new RelayCommand(ExecuteRefresh);
            this.FolderSelect = new RelayCommand(ExecuteFolderSelect);
            this.LoadUnloadList = new RelayCommand(ExecuteLoadUnloadList);
            this.SaveList = new RelayCommand(ExecuteSaveList);
            this.Undo = new RelayCommand(ExecuteUndo);
            this.ImageViewToggle = new RelayCommand(ExecuteImageViewToggle);
            this.DisplayImageViewToggle = new RelayCommand(ExecuteDisplayImageViewToggle);
            this.CheckAutoLoad = new RelayCommand(ExecuteCheckAutoLoad);
            this.ParamClick = new RelayCommand(ExecuteOnParamClick);
            this.DoneBtnClick = new RelayCommand(ExecuteDoneBtnClick);
        }

        public ICommand ExtDevSelect { get; set; }
        public ICommand EditCtrlOpSelect { get; set; }
        public ICommand RunEvent { get; set; }
        public ICommand StopEvent { get; set; }
        public ICommand SetMarkInEvent { get; set; }
        public ICommand CueEvent { get; set; }
        public ICommand EventItemSelect { get; set; }
        public ICommand ClipItemSelect { get; set; }
        public ICommand PrevNextEventSelect { get; set; }
        public ICommand Refresh { get; set; }
        public ICommand FolderSelect { get; set; }
        public ICommand LoadUnloadList { get; set; }
        public ICommand SaveList { get; set; }
        public ICommand Undo { get; set; }
        public ICommand ImageViewToggle { get; set; }
        public ICommand DisplayImageViewToggle { get; set; }
        public ICommand CheckAutoLoad { get; set; }
        public ICommand ParamClick { get; set; }
        public ICommand DoneBtnClick { get; set; }

        /// <summary>
        /// Picking a device in the picker makes it current, matches the view mode to its type, and
        /// swaps the picker for the main canvas. A parameter that is not an ExternalDevice selects
        /// null, which SelectSource stores before it stops.
        /// </summary>
        private void ExecuteExtDevSelect(object sender)
        {
            try
            {
                this.SelectSource(sender as ExternalDevice);
                SelectListViewForRenlerix();
                DevicePicker_Visibility = Visibility.Hidden;
                SubMainCanvas_Visibility = Visibility.Visible;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Expects an object array whose element 1 identifies an E_EditCtrlOperation. With a check
        /// box in element 0, the operation is armed rather than run. Any other element 0 runs the
        /// operation at once through DoEdit. Example: {button, "Delete"} parses to Delete and
        /// deletes the selected row.
        /// </summary>
        private void ExecuteEditCtrlOpSelect(object sender)
        {
            try
            {
                object[] param = (object[])sender;

                // In this branch element 1 must also convert to an int, so it has to be numeric
                // text or a number. Example: "3" gives PriEditCtrlOp 3 and the member whose value
                // is 3.
                if (param[0] is MMS_Check_Box)
                {
                    MMS_Check_Box checkBox = param[0] as MMS_Check_Box;
                    if (!checkBox.IsChecked.Value)
                    {
                        // While IsChecked is false, this operation becomes the pending one; while
                        // it is true, the pending operation is cleared. IsChecked.Value throws
                        // when IsChecked is null.
                        PriEditCtrlOp = Convert.ToInt32(param[1]);
                        editCtrlOperation = (E_EditCtrlOperation)Enum.Parse(typeof(SharedEnums.E_EditCtrlOperation),
                            param[1].ToString());
                    }
                    else
                    {
                        PriEditCtrlOp = 0;
                        editCtrlOperation = E_EditCtrlOperation.None;
                    }
                }
                else
                {
                    // Enum.Parse accepts a member name or a numeric string; anything else throws
                    // and is logged.
                    editCtrlOperation = (E_EditCtrlOperation)Enum.Parse(typeof(SharedEnums.E_EditCtrlOperation),
                        param[1].ToString());
                    DoEdit(editCtrlOperation);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Forwards to the selected device. Any exception, including one from a missing device, is
        /// logged.
        /// </summary>
        private void ExecuteRunEvent(object sender)
        {
            try
            {
                SelectedExtDevice.Extra.RunEvent();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void ExecuteStopEvent(object sender)
        {
            try
            {
                SelectedExtDevice.Extra.StopEvent();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void ExecuteSetMarkInEvent(object sender)
        {
            try
            {
                SelectedExtDevice.Extra.SetMarkInEvent();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Compares the check box text with the localized LoadEvent label. A match cues the
        /// selected row through LoadClip; any other text sends event 0 through CueClip. The choice
        /// follows the localized string, so editing that label changes which call is made.
        /// </summary>
        private void ExecuteCueEvent(object sender)
        {
            try
            {
                MMS_Check_Box chkbox = sender as MMS_Check_Box;

                if (chkbox.Value == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/EventList/LoadEvent").InnerText)
                {
                    LoadClip();
                }
                else
                {
                    CueClip();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Selects the tapped event row, or −1 if the item is not in EventList. The index is set
        /// inside a defer scope, so auto-load fires once, when the scope closes. It fires even when
        /// the same row is tapped again, because closing the scope always tries to load.
        /// </summary>
        private void ExecuteEventItemSelect(object sender)
        {
            try
            {
                ListExtDevEvent.ExtDevEventDispItem param = sender as ListExtDevEvent.ExtDevEventDispItem;
                int index = EventList.IndexOf(param);

                // Inside the scope, the setter's own AutoLoadCurrentClip call returns without
                // loading.
                using (DeferAutoLoadClip())
                {
                    this.MasterEventIndex = index;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// A ListItem comes from the text list and is looked up in ClipList. Anything else is taken
        /// as a thumbnail and looked up in ThumbnailClips. If an operation is pending in
        /// PriEditCtrlOp, it is then applied to the chosen clip. Arming InsertAfter and tapping
        /// three clips therefore adds three events.
        /// </summary>
        private void ExecuteClipItemSelect(object sender)
        {
            try
            {
                if (sender is ListItem)
                { // List view
                    ListItem param = sender as ListItem;
                    int index = ClipList.IndexOf(param);
                    this.MasterClipIndex = index;
                }
                else
                { // Image view
                    ListClips.ListDispItem param = sender as ListClips.ListDispItem;
                    int index = ThumbnailClips.IndexOf(param);
                    this.MasterClipIndex = index;
                }

                // The pending number is parsed through its text. It must match a member value, or
                // Enum.Parse throws and the tap is logged without an edit.
                editCtrlOperation =
                    (E_EditCtrlOperation)
                        Enum.Parse(typeof(SharedEnums.E_EditCtrlOperation), PriEditCtrlOp.ToString());
                if (editCtrlOperation != E_EditCtrlOperation.None)
                    this.DoEdit(editCtrlOperation);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Steps MasterEventIndex by one inside a defer scope, then scrolls the thumbnail list to
        /// the new row. The new index is not clamped here.
        /// </summary>
        private void ExecutePrevNextEventSelect(object sender)
        {
            try
            {
                MMS_Button button = sender as MMS_Button;
                int index = this.MasterEventIndex;

                using (DeferAutoLoadClip())
                {
                    // Buttons are told apart by reference to the page's two buttons. Any other
                    // sender leaves the index alone, but closing the scope still makes an
                    // auto-load attempt.
                    if (button == Devices_EventList.Instance.PrevEvent_Button)
                    {
                        this.MasterEventIndex =
                            index - 1;
                    }
                    else if (button == Devices_EventList.Instance.NextEvent_Button)
                    {
                        this.MasterEventIndex =
                            index + 1;
                    }
                }

                // Runs after the scope has closed, so any cue has already been sent.
                Devices_EventList.Instance.BringLineIntoView(Devices_EventList.Instance.EventThumbnailList,
                    this.MasterEventIndex);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Sets the device's current folder from the parameter's text, returns to the main canvas,
        /// and scrolls the clip list to the top.
        /// </summary>
        private void ExecuteFolderSelect(object sender)
        {
            try
            {
                string folderName = sender.ToString();
                SelectedExtDevice.Extra.CurrentFolder.Property = folderName;
                CurrentCanvas_Visibility = Visibility.Hidden;
                SubMainCanvas_Visibility = Visibility.Visible;

                // The first visual child of ClipsList is taken as its ScrollViewer. A list with no
                // visual children yet is not scrolled.
                if (VisualTreeHelper.GetChildrenCount(MMS_Master.Pages.DevicePages.Devices_EventList.Instance.ClipsList) != 0)
                {
                    ScrollViewer scrollViewer = VisualTreeHelper.GetChild(MMS_Master.Pages.DevicePages.Devices_EventList.Instance.ClipsList, 0) as ScrollViewer;
                    scrollViewer.ScrollToTop();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Sends ExtDevEnable twice for the selected device, first with flag 0 and then with flag
        /// 1. Each message is a two-byte array of device ID and flag.
        /// </summary>
        private void ExecuteRefresh(object sender)
        {
            try
            {
                int index = SelectedExtDevice.ID;

                // Example: device ID 4 sends {4, 0} and then {4, 1}. Convert.ToByte throws for IDs
                // above 255, and nothing is sent.
                byte[] data = new byte[] { Convert.ToByte(index), Convert.ToByte(0) };
                SystemResources.Frame.SystemConfig.ExtDevEnable(data);

                byte[] data1 = new byte[] { Convert.ToByte(index), Convert.ToByte(1) };
                SystemResources.Frame.SystemConfig.ExtDevEnable(data1);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Shows the file operations panel in place of the main canvas and configures its page for
        /// operation 1 on this device's event list. The page is the first child of the FileOpsGrid
        /// content. If it is missing, the panel is already visible but is left unconfigured.
        /// </summary>
        private void ExecuteSaveList(object sender)
        {
            try
            {
                {
                    IsFileOpsVisible = Visibility.Visible;
                    SubMainCanvas_Visibility = Visibility.Collapsed;
                    Grid content = MMS_Master.Pages.DevicePages.Devices_EventList.Instance.FileOpsGrid.Content as Grid;
                    Devices_EventList_FileOps fileOpsPage = content?.Children[0] as Devices_EventList_FileOps;

                    if (fileOpsPage == null)
                        return;
                    fileOpsPage.FileOpsOperation = 1;
                    fileOpsPage.DeviceDID = Events.DID;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// One button serves both load and unload. The two are told apart by comparing the button
        /// text with the localized LoadList label. Load opens the file panel with operation 2 and
        /// clears the modified flag. Unload with unsaved edits first offers to save, and unload
        /// without edits asks only for confirmation.
        /// </summary>
        private void ExecuteLoadUnloadList(object sender)
        {
            try
            {
                MMS_Button button = sender as MMS_Button;

                // The outcome depends on this localized text, so a label mismatch always takes the
                // unload path.
                if (button.Value == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/EventList/LoadList").InnerText)
                {
                    IsFileOpsVisible = Visibility.Visible;
                    SubMainCanvas_Visibility = Visibility.Collapsed;
                    Grid content = MMS_Master.Pages.DevicePages.Devices_EventList.Instance.FileOpsGrid.Content as Grid;
                    Devices_EventList_FileOps fileOpsPage = content?.Children[0] as Devices_EventList_FileOps;

                    if (fileOpsPage == null)
                        return;
                    fileOpsPage.FileOpsOperation = 2;
                    fileOpsPage.DeviceDID = Events.DID;
                    isEventListModified = false;
                }
                else
                {
                    // Only unsaved edits made through DoEdit trigger the save question; loading a
                    // list or finishing an unload clears the flag.
                    if (isEventListModified)
                    {
                        string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                        string question = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveList").InnerText;
                        // ShowDialog blocks until the dialog closes. ErrorMessage_Dialog stores
                        // the chosen DialogResult in Tag, which is read right afterwards.
                        this.confirmationDialogBox = new Dialog_Box (message, question, MessageBoxButton.YesNo);
                        confirmationDialogBox.Topmost = true;

                        confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
                        // Display in the middle of Menu and not the middle of screen
                        confirmationDialogBox.Owner = System.Windows.Application.Current.MainWindow;
                        confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                        confirmationDialogBox.ShowDialog();

                        // Yes opens the file panel to save (operation 1). The unload itself waits
                        // on isUnloadPending; No goes on to ask whether to unload without saving.
                        if ((DialogResult)confirmationDialogBox.Tag == DialogResult.Yes)
                        {
                            IsFileOpsVisible = Visibility.Visible;
                            SubMainCanvas_Visibility = Visibility.Collapsed;
                            Grid content = MMS_Master.Pages.DevicePages.Devices_EventList.Instance.FileOpsGrid.Content as Grid;
                            Devices_EventList_FileOps fileOpsPage = content?.Children[0] as Devices_EventList_FileOps;

                            if (fileOpsPage == null)
                                return;
                            fileOpsPage.FileOpsOperation = 1;
                            fileOpsPage.DeviceDID = Events.DID;
                            // Marks that an unload should follow the save. In this class it is
                            // only ever set, here.
                            isUnloadPending = true;
                            isEventListModified = false;
                        }
                        else
                        {
                            message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                            question = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/UnloadList").InnerText;
                            confirmationDialogBox = new Dialog_Box(message, question, MessageBoxButton.YesNo);
                            confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
                            // Display in the middle of Menu and not the middle of screen
                            confirmationDialogBox.Owner = System.Windows.Application.Current.MainWindow;
                            confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                            confirmationDialogBox.Topmost = true;
                            confirmationDialogBox.ShowDialog();

                            if ((DialogResult)confirmationDialogBox.Tag == DialogResult.Yes)
                            {
                                // Unloading is done by clearing the device's EventListActive, and
                                // the current edit operation is reset to None.
                                SelectedExtDevice.Extra.EventListActive.Property = false;
                                editCtrlOperation = E_EditCtrlOperation.None;
                                isEventListModified = false;
                            }
                        }
                    }
                    else
                    {
                        // Same confirmation as the branch for a modified list. There is nothing to
                        // save, so the modified flag is not touched.
                        string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                        string question = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/UnloadList").InnerText;
                        confirmationDialogBox = new Dialog_Box(message, question, MessageBoxButton.YesNo);
                        confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
                        // Display in the middle of Menu and not the middle of screen
                        confirmationDialogBox.Owner = System.Windows.Application.Current.MainWindow;
                        confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                        confirmationDialogBox.Topmost = true;

                        confirmationDialogBox.ShowDialog();

                        if ((DialogResult)confirmationDialogBox.Tag == DialogResult.Yes)
                        {
                            SelectedExtDevice.Extra.EventListActive.Property = false;
                            editCtrlOperation = E_EditCtrlOperation.None;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Click handler for the confirmation dialogs. It writes the result into Tag for the caller
        /// waiting on ShowDialog, detaches itself, and closes the dialog on Yes or No. Any other
        /// result leaves the dialog open.
        /// </summary>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                confirmationDialogBox.Tag = e.Result;
                // Removing a freshly built delegate works because delegates compare equal by
                // target and method.
                confirmationDialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);

                if (e.Result == DialogResult.Yes)
                {
                    confirmationDialogBox.Close();
                }
                else if (e.Result == DialogResult.No)
                {
                    confirmationDialogBox.Close();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Undo is one level deep. It runs only while UndoState is set, and a successful undo
        /// clears it, so a second press does nothing until the next edit.
        /// </summary>
        private void ExecuteUndo(object sender)
        {
            try
            {
                if (UndoState)
                    UndoEdit();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// The parameter is a view index from 0 to 3. That flag is set and the rest cleared, so
        /// exactly one view is on, and CurrListView takes the matching viewText label. The view
        /// picker panel is closed as well. Example: "1" gives flags {F, T, F, F} and label
        /// viewText[1]. An index outside ViewList throws and is logged.
        /// </summary>
        private void ExecuteImageViewToggle(object sender)
        {
            try
            {
                DisplayImageViewPanel = false;
                int index = Convert.ToInt32(sender);
                ViewList[index] = true;

                for (int i = 0; i < ViewList.Count; i++)
                {
                    if (i != index) ViewList[i] = false;
                }

                if (viewText.ContainsKey(index))
                {
                    CurrListView = viewText[index];
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Opens the view picker panel, which ExecuteImageViewToggle and Unsubscribe close again.
        /// </summary>
        private void ExecuteDisplayImageViewToggle(object sender)
        {
            try
            {
                DisplayImageViewPanel = true;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// When the box becomes checked, the selection jumps to the clip the device reports as
        /// loaded. That happens only if the reported 1-based index falls inside the list and that
        /// row's clip name matches exactly. Example: index 3 with a name equal to
        /// EventList[2].ClipName selects row 2. This handler does not set IsAutoLoadOn itself.
        /// </summary>
        private void ExecuteCheckAutoLoad(object sender)
        {
            try
            {
                if ((sender as MMS_Check_Box_Simple).IsChecked.Value)
                {
                    // The device reports a 1-based position, so subtracting one gives the list
                    // row; a reported 0 becomes −1 and fails the range check.
                    int loadedIndex = Convert.ToInt32(SelectedExtDevice.Extra.LoadedClipIndexInEventList.Property) - 1;
                    string loadedClipName = SelectedExtDevice.Extra.LoadedClipName.Property as string;

                    if (loadedIndex >= 0 && loadedIndex < EventList.Count &&
                        EventList[loadedIndex].ClipName.Equals(loadedClipName, StringComparison.Ordinal))
                    {
                        MasterEventIndex = loadedIndex;
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #region ==== Auto Play ====

        /// <summary>
        /// Lazy, depth-first walk of the WPF visual tree below depObj. It yields every descendant
        /// of type T, each one before its own children. The root itself is not tested, and a null
        /// root yields nothing.
        /// </summary>
        private IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj)
                where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    // The match test and the recursion are independent, so children of a matching
                    // element are searched too.
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        #endregion ==== Auto Play ====

        /// <summary>
        /// Hides the main canvas and shows the device picker; ExecuteExtDevSelect or Done reverses
        /// this.
        /// </summary>
        private void ExecuteOnParamClick(object sender)
        {
            try
            {
                SubMainCanvas_Visibility = Visibility.Hidden;
                DevicePicker_Visibility = Visibility.Visible;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Returns to the main canvas from either the folder view or the device picker.
        /// </summary>
        private void ExecuteDoneBtnClick(object sender)
        {
            try
            {
                CurrentCanvas_Visibility = Visibility.Hidden;
                DevicePicker_Visibility = Visibility.Hidden;
                SubMainCanvas_Visibility = Visibility.Visible;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Chooses the list view from the selected device's type. Any type other than CG forces the
        /// text list at index 0. A CG device keeps its current view, unless it is on the text list,
        /// in which case it moves to index 2. With no device or no type known, the text list is
        /// forced too.
        /// </summary>
        public void SelectListViewForRenlerix()
        {
            if (SelectedExtDevice != null && SelectedExtDevice.Extra != null
                && SelectedExtDevice.Extra.ExtDevDeviceType != null
                && SelectedExtDevice.Extra.ExtDevDeviceType.Property != null)
            {
                // The type is parsed from its text. Enum.Parse throws on text that is neither a
                // member name nor a number.
                eMachineDeviceType currentDeviceType =
                    (eMachineDeviceType)
                        Enum.Parse(typeof(eMachineDeviceType),
                            SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString());

                // Text list only: ViewList[0] on and the rest off.
                if (currentDeviceType != eMachineDeviceType.CG)
                {
                    CurrListView = viewText[0]; ;
                    ViewList[0] = true;

                    for (int i = 1; i < ViewList.Count; i++)
                    {
                        ViewList[i] = false;
                    }
                }
                else
                {
                    // CurrListView holds viewText strings, so this comparison is by value against
                    // the text-list label.
                    if (CurrListView == viewText[0])
                    {
                        CurrListView = viewText[2];

                        // With four flags, ViewList.Count−2 is 2, so this clears indexes 0 and 1;
                        // indexes 2 and 3 are set just below.
                        for (int i = 0; i < (ViewList.Count - 2); i++)
                        {
                            ViewList[i] = false;
                        }
                        ViewList[2] = true;
                        ViewList[3] = false;
                    }
                }
            }
            else
            {
                // Same text-list reset as for non-CG devices.
                CurrListView = viewText[0]; ;
                ViewList[0] = true;

                for (int i = 1; i < ViewList.Count; i++)
                {
                    ViewList[i] = false;
                }
            }
        }

        /// <summary>
        /// Sends an operation to its Do method. Each returns false on failure or on an exception.
        /// Only a successful edit enables undo and marks the list as modified, which later brings
        /// up the save question on unload. A Copy also counts as successful, so it sets both flags.
        /// </summary>
        private void DoEdit(E_EditCtrlOperation editCtrlOp)
        {
            bool result;

            switch (editCtrlOp)
            {
                case E_EditCtrlOperation.InsertAfter:
                    result = DoInsertAfter();
                    break;

                case E_EditCtrlOperation.InsertBefore:
                    result = DoInsertBefore();
                    break;

                case E_EditCtrlOperation.Replace:
                    result = DoReplace();
                    break;

                case E_EditCtrlOperation.Delete:
                    result = DoDelete();
                    break;

                case E_EditCtrlOperation.Copy:
                    result = DoCopy();
                    break;

                case E_EditCtrlOperation.Cut:
                    result = DoCut();
                    break;

                case E_EditCtrlOperation.Paste:
                    result = DoPaste();
                    break;

                case E_EditCtrlOperation.MoveUp:
                    result = DoMoveUp();
                    break;

                case E_EditCtrlOperation.MoveDown:
                    result = DoMoveDown();
                    break;

                default:
                    result = false;
                    break;
            }

            // On failure both flags keep their values, so an earlier undo stays available.
            // PrevOperation has already been overwritten, though.
            if (result == false)
                return;

            UndoState = true;
            isEventListModified = true;
        }

        /// <summary>
        /// Builds a new event from the selected clip and inserts it after the selected row. The
        /// operation is recorded for undo before the device call. Any exception, such as a clip
        /// index outside ClipList, returns false.
        /// </summary>
        private bool DoInsertAfter()
        {
            bool result;

            try
            {
                int clipIndex = MasterClipIndex;
                ListItem clipItem = GetClipListItemFromIndex(clipIndex);

                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    new ListExtDevEvent.ExtDevEventDispItem();

                ConvertClipToEventItem(clipItem, ref eventItem);

                int eventIndex = MasterEventIndex;

                // An empty list is activated first and the clip is inserted at row 0, because
                // there is no current row to insert after. It is recorded as the insert before row
                // 0 that it is, so undo deletes row 0.
                if (EventList.Count == 0)
                {
                    PrevOperation = new PrevOperationItem(eventItem, 0, E_EditCtrlOperation.InsertBefore);
                    SelectedExtDevice.Extra.EventListActive.Property = true;
                    result = InsertBefore(0, eventItem);
                }
                else
                {
                    // Reached through DoEdit, editCtrlOperation is InsertAfter here, so undo
                    // deletes row eventIndex+1.
                    PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                    result = InsertAfter(eventIndex, eventItem);
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside ClipList, including −1; the Do
        /// methods catch it.
        /// </summary>
        private ListItem GetClipListItemFromIndex(int index)
        {
            return ClipList[index];
        }

        /// <summary>
        /// Fills the fields an event takes from a clip: its name, a mark-in of 0, and an item size
        /// four more than the clip's.
        /// </summary>
        private void ConvertClipToEventItem(ListItem clipItem, ref ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            eventItem.ClipName = clipItem.Value;
            eventItem.MarkInPoint = 0;
            // Example: clip item size 20 gives 24. Convert.ToUInt16 throws if the sum falls
            // outside 0..65535.
            eventItem.ItemSize = Convert.ToUInt16(clipItem.ItemSize + 4);
        }

        /// <summary>
        /// Inserts at the selected row, pushing that row down. There is no empty-list branch here;
        /// with an empty list the insert goes to index MasterEventIndex, usually 0.
        /// </summary>
        private bool DoInsertBefore()
        {
            bool result;

            try
            {
                int clipIndex = MasterClipIndex;
                ListItem clipItem = GetClipListItemFromIndex(clipIndex);

                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    new ListExtDevEvent.ExtDevEventDispItem();

                ConvertClipToEventItem(clipItem, ref eventItem);

                int eventIndex = MasterEventIndex;

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                result = InsertBefore(eventIndex, eventItem);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Swaps the selected row's event for one built from the selected clip. The old item is
        /// kept in PrevOperation, so undo replays Replace with it.
        /// </summary>
        private bool DoReplace()
        {
            bool result;

            try
            {
                int clipIndex = MasterClipIndex;
                ListItem clipItem = GetClipListItemFromIndex(clipIndex);

                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem prevItem = GetEventListItemFromIndex(eventIndex);

                // The clip goes into a new item with the row's handle, so the row held in
                // EventList keeps the old event for undo.
                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    new ListExtDevEvent.ExtDevEventDispItem();
                eventItem.ItemHandle = prevItem.ItemHandle;
                ConvertClipToEventItem(clipItem, ref eventItem);

                PrevOperation = new PrevOperationItem(prevItem, eventIndex, editCtrlOperation);
                result = Replace(eventIndex, eventItem);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Removes the selected row. When it is the only row, the list is deactivated instead of
        /// deleted, and that still counts as success. PrevOperation is recorded either way, so undo
        /// pastes the item back at its index.
        /// </summary>
        private bool DoDelete()
        {
            bool result;

            try
            {
                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    GetEventListItemFromIndex(eventIndex);

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);

                // A single remaining row is handled by clearing EventListActive. If
                // eventList_ListReady then sees an empty list, it clears UndoState and the
                // clipboard.
                if (EventList.Count == 1)
                {
                    SelectedExtDevice.Extra.EventListActive.Property = false;
                    result = true;
                }
                else
                {
                    result = Delete(eventIndex);
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The clipboard holds one item, and each copy or cut replaces it.
        /// </summary>
        private void CopyToClipboard(ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            this.ClipboardItem = eventItem;
        }

        /// <summary>
        /// Puts the selected event on the clipboard. PrevOperation is recorded too, so undo after a
        /// copy only clears UndoState.
        /// </summary>
        private bool DoCopy()
        {
            bool result;

            try
            {
                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    GetEventListItemFromIndex(eventIndex);

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                CopyToClipboard(eventItem);
                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A copy followed by the same removal as DoDelete, including deactivation for a single
        /// row. Undo pastes the item back and empties the clipboard.
        /// </summary>
        private bool DoCut()
        {
            bool result;

            try
            {
                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    GetEventListItemFromIndex(eventIndex);

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                CopyToClipboard(eventItem);

                if (EventList.Count == 1)
                {
                    SelectedExtDevice.Extra.EventListActive.Property = false;
                    result = true;
                }
                else
                {
                    result = Delete(eventIndex);
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Inserts the clipboard item at the selected row, pushing that row down. The clipboard
        /// keeps its item, so the same event can be pasted again and again.
        /// </summary>
        private bool DoPaste()
        {
            bool result;

            try
            {
                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem eventItem = ClipboardItem;

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                result = Paste(eventIndex, eventItem);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException outside EventList; the Do methods catch it.
        /// </summary>
        private ListExtDevEvent.ExtDevEventDispItem GetEventListItemFromIndex(int index)
        {
            return EventList[index];
        }

        /// <summary>
        /// Moves the selected row up through MoveUp, which runs two device calls, an insert and
        /// then a delete.
        /// </summary>
        private bool DoMoveUp()
        {
            bool result;

            try
            {
                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    GetEventListItemFromIndex(eventIndex);

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                result = MoveUp(eventIndex, eventItem);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Moves the selected row down through MoveDown; see there for the index arithmetic.
        /// </summary>
        private bool DoMoveDown()
        {
            bool result;

            try
            {
                int eventIndex = MasterEventIndex;
                ListExtDevEvent.ExtDevEventDispItem eventItem =
                    GetEventListItemFromIndex(eventIndex);

                PrevOperation = new PrevOperationItem(eventItem, eventIndex, editCtrlOperation);
                result = MoveDown(eventIndex, eventItem);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Applies the inverse of PrevOperation. Inserts are undone by deleting the inserted row,
        /// Delete and Cut by pasting the saved item back, Replace by writing the old item back,
        /// Paste by deleting, and moves by moving back from the new row. Copy has nothing to undo.
        /// Example: a MoveUp from row 5 is undone by MoveDown(4, item).
        /// </summary>
        private void UndoEdit()
        {
            bool result;

            int index = PrevOperation.Index;
            ListExtDevEvent.ExtDevEventDispItem item = PrevOperation.Item;

            switch (PrevOperation.Operation)
            {
                case E_EditCtrlOperation.InsertAfter:
                    // The inserted row sits at index+1. On success the selection returns to the
                    // row that was selected before the insert.
                    result = Delete(index + 1);

                    if (result)
                        MasterEventIndex = index;
                    break;

                case E_EditCtrlOperation.InsertBefore:
                    result = Delete(index);
                    break;

                case E_EditCtrlOperation.Replace:
                    result = Replace(index, item);
                    break;

                // Paste inserts at the saved index, so the item returns to the position it was
                // deleted from.
                case E_EditCtrlOperation.Delete:
                    result = Paste(index, item);
                    break;

                case E_EditCtrlOperation.Copy:
                    result = true;
                    break;

                case E_EditCtrlOperation.Cut:
                    result = Paste(index, item);
                    if (result)
                        ClipboardItem = null;
                    break;

                case E_EditCtrlOperation.Paste:
                    result = Delete(index);
                    break;

                // The item now sits one row above where it started, so it is moved down from
                // there.
                case E_EditCtrlOperation.MoveUp:
                    result = MoveDown(index - 1, item);
                    break;

                case E_EditCtrlOperation.MoveDown:
                    result = MoveUp(index + 1, item);
                    break;

                default:
                    result = true;
                    break;
            }

            // UndoState is cleared only when the inverse succeeded, so a failed undo can be tried
            // again.
            if (result)
            {
                UndoState = false;
            }
        }

        /// <summary>
        /// Inserts at eventIndex+1 and moves the selection onto the new row inside a defer scope,
        /// so auto-load cues once, after the index is set. Example: with row 2 selected, the event
        /// lands at 3 and MasterEventIndex becomes 3.
        /// </summary>
        private bool InsertAfter(int eventIndex, ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            bool result = Events.Insert(eventIndex + 1, eventItem);

            if (result)
            {
                using (DeferAutoLoadClip())
                {
                    MasterEventIndex = eventIndex + 1;
                }
            }

            return result;
        }

        /// <summary>
        /// The new row takes eventIndex, so the index usually stays the same and the setter sees no
        /// change. The cue then comes only from closing the defer scope.
        /// </summary>
        private bool InsertBefore(int eventIndex, ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            bool result = Events.Insert(eventIndex, eventItem);

            if (result)
            {
                using (DeferAutoLoadClip())
                {
                    this.MasterEventIndex = eventIndex;
                }
            }

            return result;
        }

        /// <summary>
        /// Calls Modify on the device list. The selection stays on the row, and closing the scope
        /// sends the cue if auto-load is on.
        /// </summary>
        private bool Replace(int eventIndex, ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            bool result = Events.Modify(eventIndex, eventItem);

            if (result)
            {
                using (DeferAutoLoadClip())
                {
                    this.MasterEventIndex = eventIndex;
                }
            }

            return result;
        }

        /// <summary>
        /// After a successful delete, the selection stays at the same index, which now shows the
        /// next row. The exception is when eventIndex equals EventList.Count−1 as read here, in
        /// which case it moves up one row.
        /// </summary>
        private bool Delete(int eventIndex)
        {
            bool result = Events.Delete(eventIndex);

            if (result)
            {
                using (DeferAutoLoadClip())
                {
                    // Example: with Count at 5 and eventIndex 4 the selection becomes 3; with
                    // eventIndex 2 it stays at 2.
                    if (EventList.Count - 1 == eventIndex)
                        this.MasterEventIndex = eventIndex - 1;
                    else
                        this.MasterEventIndex = eventIndex;
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts at eventIndex, so the pasted item takes the selected row and the old row moves
        /// down. The selection stays on eventIndex.
        /// </summary>
        private bool Paste(int eventIndex, ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            bool result = Events.Insert(eventIndex, eventItem);

            if (result)
            {
                using (DeferAutoLoadClip())
                {
                    this.MasterEventIndex = eventIndex;
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts the item at eventIndex−1, then deletes the row at eventIndex. It returns true
        /// only when both calls succeed, and then moves the selection to eventIndex−1.
        /// </summary>
        private bool MoveUp(int eventIndex, ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            bool result = false;

            if (Events.Insert(eventIndex - 1, eventItem))
            {
                if (Events.Delete(eventIndex))
                {
                    using (DeferAutoLoadClip())
                    {
                        this.MasterEventIndex = eventIndex - 1;
                    }
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Example: moving row 2 down inserts a copy at 4, after row 3, then deletes row 2. The
        /// copy shifts to 3, which becomes the selection. It returns true only when both calls
        /// succeed.
        /// </summary>
        private bool MoveDown(int eventIndex, ListExtDevEvent.ExtDevEventDispItem eventItem)
        {
            bool result = false;

            if (Events.Insert(eventIndex + 2, eventItem))
            {
                if (Events.Delete(eventIndex))
                {
                    using (DeferAutoLoadClip())
                    {
                        this.MasterEventIndex = eventIndex + 1;
                    }
                    result = true;
                }
            }

            return result;
        }

        #endregion ===== Commands =====

        #region ===== Properties =====

        /// <summary>
        /// Public backing field; writing it directly skips the change notification.
        /// </summary>
        public bool displayImageViewPanel = false;
        /// <summary>
        /// Opened by DisplayImageViewToggle, closed by picking a view or by Unsubscribe. It
        /// notifies only on a real change.
        /// </summary>
        public bool DisplayImageViewPanel
        {
            get
            {
                return displayImageViewPanel;
            }
            set
            {
                if (displayImageViewPanel != value)
                {
                    displayImageViewPanel = value;
                    OnPropertyChanged("DisplayImageViewPanel");
                }
            }
        }


        /// <summary>
        /// The device whose lists were last subscribed; GetEventList sets it. While it equals the
        /// selected device, the Get…List methods only re-read the list objects and do not
        /// resubscribe.
        /// </summary>
        public ExternalDevice oldSelectedExtDevice;

        private string currListView = "";
        /// <summary>
        /// Holds one of the viewText labels, which SelectListViewForRenlerix compares by value.
        /// </summary>
        public string CurrListView
        {
            get
            {
                return currListView;
            }
            set
            {
                if (currListView != value)
                {
                    this.currListView = value;
                    OnPropertyChanged("CurrListView");
                }
            }
        }

        /// <summary>
        /// Notifies on every set, even when the value is the same.
        /// </summary>
        private Visibility isFileOpsVisible = Visibility.Collapsed;

        public Visibility IsFileOpsVisible
        {
            get
            {
                return isFileOpsVisible;
            }
            set
            {
                isFileOpsVisible = value;
                OnPropertyChanged("IsFileOpsVisible");
            }
        }

        /// <summary>
        /// One flag for each view, indexed 0–3 like the viewText keys, with one flag on at a time.
        /// Replacing an element raises the collection's own change event; only replacing the whole
        /// collection raises ViewList.
        /// </summary>
        private ObservableCollection<bool> viewList = new ObservableCollection<bool>();

        public ObservableCollection<bool> ViewList
        {
            get
            {
                return viewList;
            }
            set
            {
                if (viewList != value)
                {
                    viewList = value;
                    OnPropertyChanged("ViewList");
                }
            }
        }

        /// <summary>
        /// Runs on a worker task started by SelectSource. A CG device first initializes the clip
        /// store with the address text built from its settings. Then the folder, clip and event
        /// lists are requested on the UI thread, and both selections reset to 0. The fetches are
        /// queued with BeginInvoke, so these resets can run before the lists are fetched.
        /// </summary>
        private void SelectTheSource()
        {
            //There are two Select Source calls. One for Initial Load and one when user select the source on the picker

            try
            {
                // Shares its lock object with the queuing block in Subscribe.
                lock (this)
                {
                    eMachineDeviceType sourceType =
                      (eMachineDeviceType)
                          Enum.Parse(typeof(eMachineDeviceType),
                              SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString());

                    // Only CG devices use the clip store.
                    if (sourceType == eMachineDeviceType.CG)
                    {
                        ClipStoreExtDev.Instance.Initialize(GetSelectedExtDevIPAdd(SelectedExtDevice));
                    }

                    // The helpers queue at equal priority, so the fetches run in this order.
                    // GetEventList is last and records oldSelectedExtDevice after the other two
                    // have seen the device as new.
                    GetFolderListInMainThread();
                    GetClipListInMainThread();
                    GetEventListInMainThread();

                    // Setting MasterEventIndex here can reach AutoLoadCurrentClip from the worker
                    // thread when the value changes.
                    MasterClipIndex = 0;
                    MasterEventIndex = 0;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Stores the device first, even when it is null, then starts SelectTheSource only if the
        /// device's type text equals the decimal form of some eMachineDeviceType member. Example: a
        /// type property of 3 passes if some member has value 3. A member name as text does not
        /// pass.
        /// </summary>
        public void SelectSource(ExternalDevice src)
        {
            try
            {
                // First set the SelectedExtDevice - this property is used everywhere
                SelectedExtDevice = src;

                if (SelectedExtDevice == null)
                    return;

                // Without a known type, the lists of the previously selected device stay attached.
                if (SelectedExtDevice.Extra.ExtDevDeviceType.Property == null)
                    return;

                // If the device type is not found then quit
                if (
                  !
                  Enum.GetValues(typeof(eMachineDeviceType)).Cast<eMachineDeviceType>().Any(
                      item => SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString().
                          Equals(Enum.Format(typeof(eMachineDeviceType), item, "d").ToString())))
                {
                    return;
                }

                // Runs off the UI thread; SelectTheSource sends the list fetches back to the
                // dispatcher.
                Task.Factory.StartNew(() => SelectTheSource());
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Uses the PDExtDevPortIPConverter multi-value converter outside of binding. It passes
        /// five values in the order logical name, machine control, protocol, serial port and IP
        /// address, then casts the result to string.
        /// </summary>
        private string GetSelectedExtDevIPAdd(ExternalDevice dev)
        {
            PDExtDevPortIPConverter converter = new PDExtDevPortIPConverter();
            object logicalName = dev.Extra.LogicalDeviceName.Property;
            object machineControl = dev.MachineControl.Property;
            object protocol = dev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property;
            object serialPort = dev.SerialPortNum.Property;
            object ipAddress = dev.OmnibusDeviceIPAddress.Property;
            return (string)converter.Convert(new object[] { logicalName, machineControl, protocol, serialPort, ipAddress }, null, null, null);
        }

        /// <summary>
        /// Called from another thread, it queues itself on the dispatcher at Send priority, so
        /// GetFolderList runs on the UI thread. With no dispatcher, it runs on the caller's thread.
        /// The clip and event helpers below follow the same pattern.
        /// </summary>
        private void GetFolderListInMainThread()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    // BeginInvoke returns at once, so the caller goes on before the fetch has run.
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new GetListCallback(GetFolderListInMainThread));
                }
                else
                {
                    this.GetFolderList();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void GetClipListInMainThread()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new GetListCallback(GetClipListInMainThread));
                }
                else
                {
                    this.GetClipList();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void GetEventListInMainThread()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new GetListCallback(GetEventListInMainThread));
                }
                else
                {
                    this.GetEventList();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Parameterless delegate used to queue the three fetch helpers.
        /// </summary>
        private delegate void GetListCallback();

        private ExternalDevice selectedExtDevice;

        /// <summary>
        /// Notifies on every set. Setting it does not fetch lists; SelectSource does that.
        /// </summary>
        public ExternalDevice SelectedExtDevice
        {
            get
            {
                return selectedExtDevice;
            }
            set
            {
                selectedExtDevice = value;
                OnPropertyChanged("SelectedExtDevice");
            }
        }

        /// <summary>
        /// Keeps the current device if it is enabled. Otherwise it selects the first enabled device
        /// in the frame's list. If none is enabled, the previous selection stays, whether disabled
        /// or null.
        /// </summary>
        public void ResetSelectedExtDev()
        {
            try
            {
                //Only Set the device if it is enabled
                if (selectedExtDevice != null)
                {
                    if ((bool)selectedExtDevice.Extra.IsEnabled.Property)
                    {
                        return;
                    }
                }

                // IsEnabled.Property is unboxed to bool, so a null value throws and is logged, and
                // the loop stops.
                foreach (ExternalDevice extDevice in SystemResources.Frame.ExternalDevices)
                {
                    if (!(bool)extDevice.Extra.IsEnabled.Property)
                    {
                        continue;
                    }
                    SelectedExtDevice = extDevice;
                    return;

                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Cleared by eventList_ListReady, with a change notice on every set.
        /// </summary>
        private bool isEventListProcessing;

        public bool IsEventListProcessing
        {
            get { return isEventListProcessing; }
            set
            {
                isEventListProcessing = value;
                OnPropertyChanged("IsEventListProcessing");
            }
        }

        /// <summary>
        /// Lists obtained from the selected device's Extra. Each is null while unsubscribed, and
        /// the properties below then return the shared empty collections.
        /// </summary>
        private IItemList clipList;
        private IItemList folderList;
        private IItemList eventList;

        /// <summary>
        /// Returns null if the clip list's ItemList is not an ObservableCollection of ListItem.
        /// </summary>
        public ObservableCollection<ListItem> ClipList
        {
            get
            {
                return ((clipList == null)
                            ? Devices_EventListVM.EmptyCollection
                            : clipList.ItemList as ObservableCollection<ListItem>);
            }
        }

        /// <summary>
        /// Casts clipList to ListClips, so any other IItemList type throws InvalidCastException.
        /// </summary>
        public ObservableCollection<ListClips.ListDispItem> ThumbnailClips
        {
            get
            {
                return ((clipList == null)
                            ? Devices_EventListVM.EmptyThumbnailCollection
                            : ((ListClips)clipList).Clips);
            }
        }

        public ObservableCollection<ListItem> FolderList
        {
            get
            {
                return ((folderList == null)
                            ? Devices_EventListVM.EmptyCollection
                            : folderList.ItemList as ObservableCollection<ListItem>);
            }
        }

        /// <summary>
        /// Typed view of eventList for the edit calls. It is null when there is no list or the list
        /// is of another type.
        /// </summary>
        public ListExtDevEvent Events
        {
            get { return this.eventList as ListExtDevEvent; }
        }

        /// <summary>
        /// Also falls back to the empty collection when only clipList is null, so the event list
        /// reads as empty until a clip list exists.
        /// </summary>
        public ObservableCollection<ListExtDevEvent.ExtDevEventDispItem> EventList
        {
            get
            {
                return ((clipList == null || eventList == null)
                            ? Devices_EventListVM.EmptyEvtCollection
                            : this.eventList.ItemList as ObservableCollection<ListExtDevEvent.ExtDevEventDispItem>);
            }
        }

        /// <summary>
        /// Releases the folder list and nulls the field. The ListReady handler is not detached
        /// here; GetFolderList removes it before calling this.
        /// </summary>
        public void UnsubscribeFolderList()
        {
            try
            {
                if (folderList == null)
                    return;
                folderList.Unsubscribe();
                folderList = null;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        public void UnsubscribeClipList()
        {
            try
            {
                if (clipList == null)
                    return;
                clipList.Unsubscribe();
                clipList = null;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Unlike the folder and clip versions, this one also detaches ListReady, because
        /// Unsubscribe calls it directly.
        /// </summary>
        public void UnsubscribeEventList()
        {
            try
            {
                if (eventList == null)
                    return;
                eventList.ListReady -= eventList_ListReady;
                eventList.Unsubscribe();
                eventList = null;
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// When the selected device differs from oldSelectedExtDevice, or that is null, the old
        /// list is detached and released. A new list is then taken from the device, subscribed and
        /// watched for ListReady. Otherwise the field is refreshed from the device with no new
        /// subscription. A null list from the device leaves folderList null.
        /// </summary>
        private void GetFolderList()
        {
            try
            {
                // Both sides are compared by reference, so the same device object counts as
                // unchanged.
                if (null == oldSelectedExtDevice || !(selectedExtDevice == oldSelectedExtDevice))
                {
                    if (folderList != null)
                    {
                        folderList.ListReady -= folderList_ListReady;
                    }
            
                    UnsubscribeFolderList();
                    folderList = selectedExtDevice.Extra.GetFolderList();
                    if (folderList == null)
                        return;
                    folderList.Subscribe();
                    folderList.ListReady += folderList_ListReady;
                }
                else
                {
                    // Same-device path: no Subscribe call and no ListReady hookup for this object.
                    folderList = selectedExtDevice.Extra.GetFolderList();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Re-announces FolderList so bindings read the new contents.
        /// </summary>
        private void folderList_ListReady(object sender, EventArgs e)
        {
            try
            {
                OnPropertyChanged("FolderList");
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Same pattern as GetFolderList, for the clip list.
        /// </summary>
        private void GetClipList()
        {
            try
            {
                if (null == oldSelectedExtDevice || !(selectedExtDevice == oldSelectedExtDevice))
                {
                    if (clipList != null)
                    {
                        clipList.ListReady -= clipList_ListReady;
                    }

                    UnsubscribeClipList();
                    clipList = selectedExtDevice.Extra.GetClipList();
                    if (clipList == null)
                        return;
                    clipList.Subscribe();
                    clipList.ListReady += clipList_ListReady;
                }
                else
                {
                    clipList = selectedExtDevice.Extra.GetClipList();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Both properties read clipList, so both are re-announced.
        /// </summary>
        private void clipList_ListReady(object sender, EventArgs e)
        {
            OnPropertyChanged("ThumbnailClips");
            OnPropertyChanged("ClipList");
        }

        /// <summary>
        /// Same pattern for the event list. This method is the one that records
        /// oldSelectedExtDevice, even when the device returns no list.
        /// </summary>
        private void GetEventList()
        {
            try
            {
                if (null == oldSelectedExtDevice || !(selectedExtDevice == oldSelectedExtDevice))
                {
                    if (eventList != null)
                    {
                        eventList.ListReady -= eventList_ListReady;
                    }
             
                    UnsubscribeEventList();
                    eventList = selectedExtDevice.Extra.GetEventList();
                    if (eventList != null)
                    {
                        eventList.Subscribe();
                        eventList.ListReady += eventList_ListReady;
                    }
                    // Recorded only on the full path. Later fetches for the same device then take
                    // the lighter branch until Subscribe clears this.
                    oldSelectedExtDevice = selectedExtDevice;
                }
                else
                {
                    eventList = selectedExtDevice.Extra.GetEventList();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Brings the page state in line with the new list. An empty list clears the clipboard and
        /// undo and resets the selection to 0. Otherwise a selection one past the end is pulled
        /// back onto the last row. Example: 5 rows with selection 5 gives 4.
        /// </summary>
        private void eventList_ListReady(object sender, EventArgs e)
        {
            try
            {
                IsEventListProcessing = false;

                if (EventList.Count == 0)
                {
                    if (ClipboardItem != null)
                        ClipboardItem = null;
                    if (undoState)
                        UndoState = false;
                    if (MasterEventIndex != 0)
                        MasterEventIndex = 0;
                }
                else
                {
                    // Only the exact one-past-the-end case is corrected, as happens after deleting
                    // the last row.
                    if (MasterEventIndex == EventList.Count)
                        MasterEventIndex -= 1;
                }
                // Raised last, after the index fix, so bindings see the new list with a valid
                // selection.
                OnPropertyChanged("EventList");
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Looked up again by name on each use, not cached between pages.
        /// </summary>
        private ItemsControl clipBrowserList;
        private ItemsControl clipThumbnailBrowserList;

        /// <summary>
        /// Starts collapsed; folder selection and Done hide it.
        /// </summary>
        private Visibility currentCanvas_Visibility = Visibility.Collapsed;

        public Visibility CurrentCanvas_Visibility
        {
            get
            {
                return currentCanvas_Visibility;
            }
            set
            {
                if (currentCanvas_Visibility != value)
                {
                    currentCanvas_Visibility = value;
                    OnPropertyChanged("CurrentCanvas_Visibility");
                }
            }
        }

        /// <summary>
        /// Starts visible. The device picker and the file panel take its place while they are
        /// shown.
        /// </summary>
        private Visibility subMainCanvas_Visibility = Visibility.Visible;

        public Visibility SubMainCanvas_Visibility
        {
            get
            {
                return subMainCanvas_Visibility;
            }
            set
            {
                if (subMainCanvas_Visibility != value)
                {
                    subMainCanvas_Visibility = value;
                    OnPropertyChanged("SubMainCanvas_Visibility");
                }
            }
        }

        /// <summary>
        /// Starts collapsed; ExecuteOnParamClick shows it, and device selection or Done hides it.
        /// </summary>
        private Visibility devicePicker_Visibility = Visibility.Collapsed;
        public Visibility DevicePicker_Visibility
        {
            get { return this.devicePicker_Visibility; }
            set
            {
                if (this.devicePicker_Visibility != value)
                {
                    this.devicePicker_Visibility = value;
                    this.OnPropertyChanged("DevicePicker_Visibility");
                }
            }
        }

        /// <summary>
        /// The dialog currently shown by ExecuteLoadUnloadList, kept so ErrorMessage_Dialog can
        /// write its result into Tag and close it.
        /// </summary>
        public MMS_Master.CustomControls.Dialog_Box confirmationDialogBox;
        /// <summary>
        /// Pending operation as a number, 0 when none. ExecuteClipItemSelect applies it on every
        /// clip tap.
        /// </summary>
        private int priEditCtrlOp;

        public int PriEditCtrlOp
        {
            get { return priEditCtrlOp; }
            set
            {
                priEditCtrlOp = value;
                OnPropertyChanged("PriEditCtrlOp");
            }
        }

        private int masterClipIndex;
        private int masterEventIndex = 0;

        /// <summary>
        /// The selected event row, and the anchor for every edit. The setter does not check the
        /// range.
        /// </summary>
        public int MasterEventIndex
        {
            get
            {
                return masterEventIndex;
            }
            set
            {
                // Change notice is raised on every set. AutoLoadCurrentClip runs only when the
                // value actually changed, and it still does nothing inside a defer scope.
                bool isValueChanged = masterEventIndex != value;

                masterEventIndex = value;
                OnPropertyChanged("MasterEventIndex");

                if (isValueChanged)
                {
                    AutoLoadCurrentClip();
                }
            }
        }



        /// <summary>
        /// The selected clip row, −1 when the tapped item is not found. Inserts and replaces read
        /// ClipList at this index.
        /// </summary>
        public int MasterClipIndex
        {
            get
            {
                return masterClipIndex;
            }
            set
            {
                masterClipIndex = value;
                OnPropertyChanged("MasterClipIndex");
            }
        }

        /// <summary>
        /// Set when the save is chosen during an unload.
        /// </summary>
        public bool isUnloadPending;

        /// <summary>
        /// Set by every successful DoEdit. It is cleared on load and on a completed save-or-unload
        /// choice, and it decides whether unload asks to save first.
        /// </summary>
        private bool isEventListModified;

        private ListExtDevEvent.ExtDevEventDispItem clipboardItem;

        /// <summary>
        /// Holds the item from the last copy or cut. An undone cut and an empty event list both
        /// clear it.
        /// </summary>
        public ListExtDevEvent.ExtDevEventDispItem ClipboardItem
        {
            get { return clipboardItem; }
            set
            {
                clipboardItem = value;
                OnPropertyChanged("ClipboardItem");
            }
        }

        /// <summary>
        /// Overwritten by every Do method before its device call, even when that call then fails.
        /// </summary>
        private PrevOperationItem prevOperation;

        public PrevOperationItem PrevOperation
        {
            get { return prevOperation; }
            set
            {
                prevOperation = value;
                OnPropertyChanged("PrevOperation");
            }
        }

        /// <summary>
        /// Set by a successful edit. Cleared by a successful undo and when the event list becomes
        /// empty.
        /// </summary>
        private bool undoState;

        public bool UndoState
        {
            get { return undoState; }
            set
            {
                undoState = value;
                OnPropertyChanged("UndoState");
            }
        }

        private bool isListView;

        public bool IsListView
        {
            get { return isListView; }
            set
            {
                isListView = value;
                OnPropertyChanged("IsListView");
            }
        }

        /// <summary>
        /// Gate for AutoLoadCurrentClip. Turning it on does not cue anything by itself.
        /// </summary>
        private bool isAutoLoadOn;

        public bool IsAutoLoadOn
        {
            get { return isAutoLoadOn; }
            set
            {
                isAutoLoadOn = value;
                OnPropertyChanged("IsAutoLoadOn");
            }
        }

        // updates the machines list on RA positions
        public void UpdateDevice()
        {
            // Re-checks the selection, reloads the lists for it and adjusts the view. Unlike
            // Subscribe, it does not clear oldSelectedExtDevice, so an unchanged device only
            // re-reads its lists.
            ResetSelectedExtDev();
            SelectSource(SelectedExtDevice);
            SelectListViewForRenlerix();
        }

        /// <summary>
        /// Scrolls the given control to the top, taking its first visual child as the ScrollViewer.
        /// A control with no visual children yet is left alone.
        /// </summary>
        public void ClipBrowserListUpdate(ItemsControl clipBrowserList)
        {
            try
            {
                if (clipBrowserList != null)
                {
                    if (VisualTreeHelper.GetChildrenCount(clipBrowserList) != 0)
                    {
                        ScrollViewer scrollViewer = VisualTreeHelper.GetChild(clipBrowserList, 0) as ScrollViewer;
                        scrollViewer.ScrollToTop();
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// The operation last chosen or run. The Do methods record it in PrevOperation, so it must
        /// be set before DoEdit is called.
        /// </summary>
        public E_EditCtrlOperation editCtrlOperation = E_EditCtrlOperation.None;

        // map the xml values with the views
        public Dictionary<int, string> viewText = new Dictionary<int, string>()
        {
            { 0, string.Format("- {0} -    ", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/List")) },
            { 3, string.Format("- {0} -   ", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Large")) },
            { 2, string.Format("- {0} - ", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Medium")) },
            { 1, string.Format("- {0} -   ", LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Small")) }
        };

        /// <summary>
        /// Last control surface id seen by Subscribe. It starts as Undefined, so the first visit
        /// with a known id always stores it.
        /// </summary>
        private CtrlSurfaceIDType surface = CtrlSurfaceIDType.Undefined;

        #endregion ===== Properties =====
    }
}
