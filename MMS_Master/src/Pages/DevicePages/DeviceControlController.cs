/*
 * Holds up to five external devices shown in panes and forwards transport commands, clip picking
 * and clip or event deletion to the device in a chosen pane; index 0 is the main pane and indexes
 * 1–4 are the sub panes. Every pane assignment follows the same order: unsubscribe the old
 * device's property handlers, store the new device, raise the pane's change notification, then
 * subscribe the new device, which recomputes the main device's gang pairing text. The clip picker
 * works on the pane held in selectedID: OpenClipSelection fetches an event list or a clip list,
 * plus a folder list, and CloseClipSelection releases them. A change of the selected device's
 * EventListActive property closes and reopens the picker, on the UI thread when a dispatcher is
 * set. Clips and events are matched by the part of the name after the last '/'.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using CplClient;
using Devices;
using LogNut;
using Devices.CplList;
using Devices.CplParameters;
using SharedEnums;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Sealed, with a private constructor, so the static instance is the only one and all callers
    /// share its pane and picker state.
    /// </summary>
    public sealed class DeviceControlController : PageModelBase
    {
        #region singleton
        /// <summary>
        /// Built once when the type is first used; the constructor runs here, before any page can
        /// bind to it.
        /// </summary>
        private static DeviceControlController instance = new DeviceControlController();
        public static DeviceControlController Instance
        {
            get { return instance; }
        }
        #endregion singleton

        private DeviceControlController()
        {
            // Starts the filter as an empty string, the same value OpenClipSelection,
            // ChangeCurrentFolder and DeleteEvent's callers see after a reset.
            FilterString = "";
        }

        /// <summary>
        /// Passes through the collection held by the view field below; ResetDeviceList takes its
        /// default main device from the first entry.
        /// </summary>
        public ObservableCollection<ExternalDeviceEx> DevicesEx
        {
            get { return view.DevicesEx; }
        }

        /// <summary>
        /// Created together with the singleton, so DevicesEx always has a view to read from.
        /// </summary>
        ExtDevicesExView view = new ExtDevicesExView();

        /// <summary>
        /// Five pane slots: slot 0 backs MainDevice and slots 1–4 back SubDevice1 to SubDevice4.
        /// All start null. The pane setters and SetDevices move the property subscriptions along
        /// with what each slot holds.
        /// </summary>
        public ExternalDeviceEx[] displayedDevice = new ExternalDeviceEx[5];

        // refresh
        public System.Windows.Threading.Dispatcher dispatcherUIThread;

        public void ResetDeviceList()
        {
            // Fills the main pane only when it is empty, using the first entry of DevicesEx. An
            // empty list leaves the main pane empty.
            if (MainDevice == null && DevicesEx.Count > 0)
                MainDevice = DevicesEx[0];
        }

        /// <summary>
        /// Returns true only when Extra.IsEnabled is true, Status converts to 3 and Enabled is
        /// true. Status 0, 1 or 2 and any other value give false. Example: IsEnabled true, Status
        /// 3, Enabled false gives false. Only the Status conversion is inside the try, so a failure
        /// there is logged and gives false, while a failure converting IsEnabled or Enabled reaches
        /// the caller.
        /// </summary>
        private bool isExtDevValid(ExternalDeviceEx dev)
        {
            bool isEnabled = Convert.ToBoolean(dev.Extra.IsEnabled.Property);
            if (!isEnabled)
                return false;

            bool enabled = Convert.ToBoolean(dev.Enabled.Property);
            try
            {
                switch (Convert.ToInt32(dev.Extra.Status.Property))
                {
                    case 0:
                    case 1:
                    case 2:
                        return false;
                    case 3:
                        return enabled;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return false;
        }

        #region DC BPMs

        private int paneToUpdate = 0;
        /// <summary>
        /// Index into displayedDevice for the picker and for SelectedExtDevice. Nothing bounds it,
        /// so it must stay within 0–4 or SelectedExtDevice throws. It is written by
        /// SetCurrentDevice and OpenClipSelection.
        /// </summary>
        private int selectedID = 0;
        private bool isListView = false;
        private bool caseSensitive = false;
        private bool evtListActive = false; // using system clip list or event clip list

        private string filterString;
        /// <summary>
        /// Holds the event list or the clip list, whichever EventListActive chose when the picker
        /// was opened. It is null while no selection is open, which makes Events, Clips and
        /// ThumbnailClips return their empty collections.
        /// </summary>
        private Devices.IItemList clipList = null;
        private Devices.IItemList folderList = null;

        public int PaneToUpdate
        {
            get { return paneToUpdate; }
            set { paneToUpdate = value; this.OnPropertyChanged("PaneToUpdate"); }
        }

        /// <summary>
        /// The old device's handlers are removed before the slot is overwritten, because afterwards
        /// that object is no longer reachable here. The new device is stored before
        /// SubscribeToExtDevExPIDs runs, so the immediate gang pairing refresh it triggers reads
        /// the new MainDevice. Assigning the device the slot already holds removes one subscription
        /// and adds one back.
        /// </summary>
        public ExternalDeviceEx MainDevice
        {
            get { return displayedDevice[0]; }
            set
            {
                UnsubscribeFromExtDevExPIDs(displayedDevice[0]);

                displayedDevice[0] = value;
                this.OnPropertyChanged("MainDevice");

                SubscribeToExtDevExPIDs(displayedDevice[0]);
            }
        }

        /// <summary>
        /// Same unsubscribe, store, notify, subscribe order as MainDevice, for slot 1; SubDevice2
        /// to SubDevice4 repeat it for slots 2 to 4. Subscribing a sub device still recomputes the
        /// pairing text of the main device only.
        /// </summary>
        public ExternalDeviceEx SubDevice1
        {
            get { return displayedDevice[1]; }
            set
            {
                UnsubscribeFromExtDevExPIDs(displayedDevice[1]);

                displayedDevice[1] = value;
                this.OnPropertyChanged("SubDevice1");

                SubscribeToExtDevExPIDs(displayedDevice[1]);
            }
        }

        public ExternalDeviceEx SubDevice2
        {
            get { return displayedDevice[2]; }
            set 
            {
                UnsubscribeFromExtDevExPIDs(displayedDevice[2]);

                displayedDevice[2] = value;
                this.OnPropertyChanged("SubDevice2");

                SubscribeToExtDevExPIDs(displayedDevice[2]);
            }
        }

        public ExternalDeviceEx SubDevice3
        {
            get { return displayedDevice[3]; }
            set 
            {
                UnsubscribeFromExtDevExPIDs(displayedDevice[3]);

                displayedDevice[3] = value;
                this.OnPropertyChanged("SubDevice3");

                SubscribeToExtDevExPIDs(displayedDevice[3]);
            }
        }

        public ExternalDeviceEx SubDevice4
        {
            get { return displayedDevice[4]; }
            set 
            {
                UnsubscribeFromExtDevExPIDs(displayedDevice[4]);

                displayedDevice[4] = value;
                this.OnPropertyChanged("SubDevice4");

                SubscribeToExtDevExPIDs(displayedDevice[4]);
            }
        }

        public bool IsListView
        {
            get { return isListView; }
            set { isListView = value; this.OnPropertyChanged("IsListView"); }
        }

        // check if device is in use
        public bool IsDeviceUsed(int currPane, ExternalDeviceEx dev)
        {
            try
            {
                // Compares references and skips currPane, so a device shown only in the asking
                // pane counts as free. Example: dev in slot 2 gives false for currPane 2 and true
                // for currPane 0. A null dev matches any empty slot other than currPane. A
                // currPane outside 0–4 checks all five slots.
                for (int i = 0; i < displayedDevice.Length; i++)
                {
                    if (i != currPane)
                    {
                        if (displayedDevice[i] == dev) //object equal
                            return true;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return false;
        }

        /// <summary>
        /// No bounds check: an index outside 0–4 throws IndexOutOfRangeException to the caller.
        /// </summary>
        public ExternalDeviceEx GetDevices(int index)
        {
            return displayedDevice[index];
        }

        /// <summary>
        /// Generic form of the pane setters. The notification name is built from the index, so 0
        /// raises "MainDevice" and 3 raises "SubDevice3". An index outside 0–4 throws on the first
        /// array read; that exception is logged and nothing changes.
        /// </summary>
        public void SetDevices(int index, ExternalDeviceEx va)
        {
            try
            {
                UnsubscribeFromExtDevExPIDs(displayedDevice[index]);

                displayedDevice[index] = va;
                if (index == 0) 
                    this.OnPropertyChanged("MainDevice");
                else
                    this.OnPropertyChanged("SubDevice" + index);

                SubscribeToExtDevExPIDs(displayedDevice[index]);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        // Get selected external device IP-Address
        public string GetSelectedExtDevIPAdd(ExternalDeviceEx dev)
        {
            // The converter receives five values in a fixed order: logical name, machine control,
            // VTR interface protocol, serial port and IP address. The string result is also
            // written to the console. A null dev or a non-string result throws to the caller,
            // since there is no try here.
            MMS_Master.Pages.EngSetup.PDExtDevPortIPConverter converter = new MMS_Master.Pages.EngSetup.PDExtDevPortIPConverter();
            object[] value = new object[] { dev.Extra.LogicalDeviceName.Property, dev.MachineControl.Property, dev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property, dev.SerialPortNum.Property, dev.OmnibusDeviceIPAddress.Property };
            string a = (string)converter.Convert(value, null, null, null);
            System.Console.WriteLine(a);
            return a;
        }

        // Get selected external device name
        public string GetSelectedExtDevName(ExternalDeviceEx dev)
        {
            // A null logical name returns an empty string without calling the converter.
            // GetSelectedExtDevChannel treats that empty string as "no channel".
            MMS_Master.Pages.EngSetup.PDDeviceNameConverter converter = new MMS_Master.Pages.EngSetup.PDDeviceNameConverter();
            object value = dev.Extra.LogicalDeviceName.Property;
            if (value == null)
                return string.Empty;
            else
            {
                return (string)converter.Convert(value, null, null, null);
            }
        }

        // Take the number after the last '-' of the device name, zero based, as channel number
        public int GetSelectedExtDevChannel(ExternalDeviceEx dev)
        {
            // Example: the name "Deck-3" gives the substring "3", which gives channel 2. The
            // result stays int.MinValue when the name is empty, is "---", or has no '-'. A suffix
            // that is not a number, including the empty suffix of a name ending in '-', makes
            // Convert.ToInt32 throw a FormatException to the caller.
            int c_id = int.MinValue;
            string c_name = GetSelectedExtDevName(dev);
            if (c_name != string.Empty && c_name != "---")
            {
                int num = c_name.LastIndexOf('-');
                if (num != -1)
                {
                    c_id = Convert.ToInt32(c_name.Substring(num + 1)) - 1;
                }
            }
            return c_id;
        }

        public void SwapDevices(int panel)
        {
            try
            {
                // The main device is saved before MainDevice is reassigned, because that
                // assignment overwrites slot 0. Example with panel 2, main A and slot 2 holding B:
                // MainDevice becomes B, then SubDevice2 becomes A. Panel 0, or any value outside
                // 1–4, changes nothing. Both assignments go through the setters, so subscriptions
                // and notifications follow the swap.
                ExternalDeviceEx main = MainDevice;
                switch (panel)
                {
                    case 1:
                        MainDevice = displayedDevice[panel];
                        SubDevice1 = main;
                        break;
                    case 2:
                        MainDevice = displayedDevice[panel];
                        SubDevice2 = main;
                        break;
                    case 3:
                        MainDevice = displayedDevice[panel];
                        SubDevice3 = main;
                        break;
                    case 4:
                        MainDevice = displayedDevice[panel];
                        SubDevice4 = main;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void ChangeDevice(int subIndex, ExternalDeviceEx dev)
        {
            try
            {
                // A null device is only traced and ignored, so this method can never clear a pane.
                if (dev == null)
                {
                    System.Diagnostics.Trace.WriteLine("Selected external device is {null}.", "TRACE");
                    return;
                }

                if (subIndex == 0)
                {
                    MainDevice = dev;
                }
                else if (subIndex > 0 && subIndex <= displayedDevice.Length)
                {
                    switch (subIndex)
                    {
                        case 1:
                            SubDevice1 = dev;
                            break;
                        case 2:
                            SubDevice2 = dev;
                            break;
                        case 3:
                            SubDevice3 = dev;
                            break;
                        case 4:
                            SubDevice4 = dev;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        // Buttons
        public void Play(int index)
        {
            try
            {
                // Each transport button follows the same pattern: check that the index is within
                // 0–4 and the pane holds a device, then make one call on its Extra. An
                // out-of-range index or an empty pane does nothing, and a failing device call is
                // logged.
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.RunEvent();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void Stop(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.StopEvent();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void Rewind(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.Rewind();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void FastForward(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.FastForward();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void JogForward(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.JogForward();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void JogReverse(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.JogReverse();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void PlayVariable(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.VariablePlay();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Marks in on the main pane only; there is no pane index.
        /// </summary>
        public void MarkIn()
        {
            try
            {
                if (MainDevice != null)
                    MainDevice.Extra.SetMarkInEvent();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void Take(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                        displayedDevice[index].Extra.Take();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void Cue(int index)
        {
            try
            {
                if (index >= 0 && index < displayedDevice.Length)
                {
                    if (displayedDevice[index] != null)
                    {
                        // BitConverter turns a 16-bit zero into two zero bytes, so every cue sends
                        // a zero timecode payload.
                        byte[] cueTC = System.BitConverter.GetBytes(Convert.ToInt16(0));
                        displayedDevice[index].Extra.CueEvent(cueTC);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Raises SelectedExtDevice's notification because that getter reads selectedID. The id is
        /// not checked, so a value outside 0–4 makes later reads of SelectedExtDevice throw.
        /// </summary>
        public void SetCurrentDevice(int id)
        {
            selectedID = id;
            this.OnPropertyChanged("SelectedExtDevice");
        }

        public bool CaseSensitiveSearch
        {
            get { return caseSensitive; }
            set
            {
                caseSensitive = value;
                this.OnPropertyChanged("CaseSensitiveSearch");
            }
        }

        public bool EventListActive
        {
            get { return evtListActive; }

            set
            {
                evtListActive = value;
                this.OnPropertyChanged("EventListActive");
            }
        }
        #endregion DC BPMs

        #region ClipPicker Interface
        #region public properties
        // device properties ====================================================
        public ExternalDeviceEx SelectedExtDevice
        {
            // Assignments leave the selection unchanged: the setter only raises the notification.
            // The selection moves through SetCurrentDevice or OpenClipSelection.
            get
            {
                return displayedDevice[selectedID];
            }
            set
            {
                this.OnPropertyChanged("SelectedExtDevice");
            }
        }

        // available event list for current/selected device
        public ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem> Events
        {
            // When no list is open, the static empty collection is returned so bindings still get
            // a collection. When the open list's ItemList is not an event collection, the as-cast
            // gives null instead.
            get
            {
                if (clipList == null) return EmptyEvtCollection;
                else return clipList.ItemList as ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>;
            }
        }

        // available clip list for current/selected device
        public ObservableCollection<ListItem> Clips
        {
            get
            {
                if (clipList == null) return EmptyCollection;
                else return clipList.ItemList as ObservableCollection<ListItem>;
            }
        }

        // available directories for current/selected device
        public ObservableCollection<ListItem> Folders
        {
            get
            {
                if (folderList == null) return EmptyCollection;
                else return folderList.ItemList as ObservableCollection<ListItem>;
            }
        }

        /// <summary>
        /// Shared empty sources returned while clipList or folderList is null.
        /// </summary>
        private static readonly ObservableCollection<ListItem> EmptyCollection = new ObservableCollection<ListItem>();
        private static readonly ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem> EmptyEvtCollection = new ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>();

        private static readonly ObservableCollection<Devices.ListClips.ListDispItem> EmptyThumbnailCollection
            = new ObservableCollection<Devices.ListClips.ListDispItem>();

        // available thumbnail video clip list for current/selected device
        public ObservableCollection<Devices.ListClips.ListDispItem> ThumbnailClips
        {
            get
            {
                if (clipList == null) return EmptyThumbnailCollection;
                else return (clipList as Devices.ListClips).Clips;
            }
        }

        /// <summary>
        /// PresetClip writes the chosen name to PresetClipName. ProgramClip writes it to
        /// LoadedClipName, subject to the recorder channel check in ChooseClip.
        /// </summary>
        public enum ClipSelectionType
        {
            PresetClip,
            ProgramClip,
        }

        private ClipSelectionType pickerOption = ClipSelectionType.PresetClip;

        internal ClipSelectionType PickerOption
        {
            get { return pickerOption; }
            set { pickerOption = value; OnPropertyChanged("PickerOption"); }
        }

        // used for filterring thumbnail clips
        public string FilterString
        {
            get { return filterString; }
            set
            {
                filterString = value;
                this.OnPropertyChanged("FilterString");
            }
        }

        #endregion public properties

        #region public methods
        // select current device
        public void OpenClipSelection(int panel, ClipSelectionType cst)
        {
            try
            {
                // selectedID is set before SelectedExtDevice is read, so a panel outside 0–4
                // leaves selectedID changed and the exception is logged. The device's
                // EventListActive value decides whether the event list or the clip list is
                // fetched. The folder list is fetched either way. The previous lists are not
                // released here, so callers run CloseClipSelection first, as ChangeActiveList
                // does.
                this.selectedID = panel;
                PickerOption = cst;
                if (SelectedExtDevice != null)
                {
                    EventListActive = Convert.ToBoolean(SelectedExtDevice.Extra.EventListActive.Property);
                    // to monitor the source changed
                    (SelectedExtDevice.Extra.EventListActive as DeviceProperty).PropertyChanged += OnEventListActiveChanged;
                    if (evtListActive)
                    {
                        clipList = SelectedExtDevice.Extra.GetEventList();
                        clipList.Subscribe();
                        // The ListReady handlers remove themselves after they first fire, so each
                        // open raises the list notifications once.
                        clipList.ListReady += clipList_ListReady;
                    }
                    else
                    {
                        clipList = SelectedExtDevice.Extra.GetClipList();
                        clipList.Subscribe();
                        clipList.ListReady += clipList_ListReady;
                    }
                    folderList = SelectedExtDevice.Extra.GetFolderList();
                    folderList.Subscribe();
                    folderList.ListReady += folderList_ListReady; // monitor when list ready, send out notify
                    FilterString = "";

                    this.OnPropertyChanged("SelectedExtDevice");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        // monitor the Source/activelist changed
        private void OnEventListActiveChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores the sender and the property name, so any change raised by that property
            // object triggers a full rebuild of the picker lists.
            InvokeDispatcher();
        }

        private void InvokeDispatcher()
        {
            try
            {
                // A change raised off the UI thread is posted to it. When dispatcherUIThread is
                // unset, or the call already runs on the UI thread, the lists are rebuilt here.
                // Send is the highest dispatcher priority, so the rebuild runs ahead of queued UI
                // work.
                if (dispatcherUIThread != null && !dispatcherUIThread.CheckAccess())
                {
                    dispatcherUIThread.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new EventListActiveChangedCallBack(ChangeActiveList));
                }
                else
                {
                    ChangeActiveList();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void ChangeActiveList()
        {
            try
            {
                // Close comes first so the old list subscriptions and the handler are released.
                // selectedID and PickerOption are unchanged, so the same pane is reopened and the
                // list type follows the new EventListActive value.
                CloseClipSelection();
                OpenClipSelection(selectedID, PickerOption);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Parameterless delegate matching ChangeActiveList, as BeginInvoke needs for the posted
        /// call.
        /// </summary>
        private delegate void EventListActiveChangedCallBack();

        private void folderList_ListReady(object sender, System.EventArgs e)
        {
            // While the event list is active, the folder notification is suppressed, but the
            // handler still removes itself.
            if (!evtListActive)
            {
                this.OnPropertyChanged("Folders");
            }
            folderList.ListReady -= folderList_ListReady;
        }

        private void clipList_ListReady(object sender, System.EventArgs e)
        {
            // Reads evtListActive when the list becomes ready: Events is notified for the event
            // list, and both Clips and ThumbnailClips for the clip list.
            if (evtListActive)
            {
                this.OnPropertyChanged("Events");
            }
            else
            {
                this.OnPropertyChanged("Clips");
                this.OnPropertyChanged("ThumbnailClips");
            }
            clipList.ListReady -= clipList_ListReady;
        }

        // close last selection
        public void CloseClipSelection()
        {
            try
            {
                // Works on the device in the selectedID pane. When that pane is empty, nothing is
                // released and clipList and folderList keep their values.
                if ( SelectedExtDevice != null )
                {
                    (SelectedExtDevice.Extra.EventListActive as DeviceProperty).PropertyChanged -= OnEventListActiveChanged;
                    if (clipList != null)
                    {
                        clipList.Unsubscribe();
                        clipList = null;
                    }

                    if (folderList != null)
                    {
                        folderList.Unsubscribe();
                        folderList = null;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void ChangeCurrentFolder(string newFolder)
        {
            try
            {
                if( SelectedExtDevice != null )
                {
                    // The folder is set on the device property; the filter is cleared below even
                    // when no device is selected.
                    SelectedExtDevice.Extra.CurrentFolder.Property = newFolder;
                }

                // clear the filter
                FilterString = "";
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void ChooseClip(object o)
        {
            try
            {
                // A string goes to the string overload and anything else to the event-item
                // overload. An object that is not an event item arrives there as null, and reading
                // its ClipName throws, which that overload logs.
                if (o is string) ChooseClip(o as string);
                else ChooseClip(o as Devices.ListExtDevEvent.ExtDevEventDispItem);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void ChooseClip(string newClip)
        {
            try
            {
                if (SelectedExtDevice != null)
                {
                    if (PickerOption == ClipSelectionType.PresetClip)
                    {
                        SelectedExtDevice.Extra.PresetClipName.Property = newClip;
                        MMS_Window_Model.GetInstance().Message = "";
                    }
                    else
                    {
                        // The property's string form must name an eMachineDeviceType member,
                        // otherwise Enum.Parse throws and no clip is loaded. On a recorder channel
                        // a program clip is refused unless IsSelectRecordClipOn is set. The
                        // channel is int.MinValue when the name has no '-'.
                        eMachineDeviceType extDevType = (eMachineDeviceType)Enum.Parse(
                            typeof(eMachineDeviceType), SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString());
                        if (extDevType == eMachineDeviceType.IMAGESTORE_RECORDER)
                        {
                            int extDevchannel = GetSelectedExtDevChannel(SelectedExtDevice);
                            if (!ClipStoreExtDev.Instance.IsChannelRecorder(extDevchannel) || isSelectRecordClipOn)
                            {
                                SelectedExtDevice.Extra.LoadedClipName.Property = newClip;
                                MMS_Window_Model.GetInstance().Message = "";
                            }
                            else
                            {
                                string message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/RecorderCannotLoadClip").InnerText;
                                MMS_Window_Model.GetInstance().StaticMessage = message;
                                System.Diagnostics.Trace.WriteLine(message, "ERROR");
                            }
                        }
                        else
                        {
                            SelectedExtDevice.Extra.LoadedClipName.Property = newClip;
                            MMS_Window_Model.GetInstance().Message = "";
                        }
                
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void ChooseClip(Devices.ListExtDevEvent.ExtDevEventDispItem newClip)
        {
            try
            {
                if (SelectedExtDevice != null)
                {
                    if (PickerOption == ClipSelectionType.PresetClip)
                    {
                        SelectedExtDevice.Extra.PresetClipName.Property = newClip.ClipName;
                        MMS_Window_Model.GetInstance().Message = "";
                    }
                    else
                    {
                        // Same rules as the string overload: the type string must parse as an
                        // eMachineDeviceType, and a recorder channel refuses program clips unless
                        // IsSelectRecordClipOn is set. The item's ClipName is used as the clip
                        // name.
                        eMachineDeviceType extDevType = (eMachineDeviceType)Enum.Parse(
                            typeof(eMachineDeviceType), SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString());
                        if (extDevType == eMachineDeviceType.IMAGESTORE_RECORDER)
                        {
                            int extDevchannel = GetSelectedExtDevChannel(SelectedExtDevice);
                            if (!ClipStoreExtDev.Instance.IsChannelRecorder(extDevchannel) || isSelectRecordClipOn)
                            {
                                SelectedExtDevice.Extra.LoadedClipName.Property = newClip.ClipName;
                                MMS_Window_Model.GetInstance().Message = "";
                            }
                            else
                            {
                                string message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/RecorderCannotLoadClip").InnerText;
                                MMS_Window_Model.GetInstance().StaticMessage = message;
                                System.Diagnostics.Trace.WriteLine(message, "ERROR");
                            }
                        }
                        else
                        {
                            SelectedExtDevice.Extra.LoadedClipName.Property = newClip.ClipName;
                            MMS_Window_Model.GetInstance().Message = "";
                        }
                
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        // get clip name
        public bool SearchClip(string clipName)
        {
            try
            {
                // Searches the list type the picker is meant to show, based on evtListActive,
                // rather than checking which list object is actually open.
                if (!evtListActive) return SearchInClips(clipName);
                return SearchInEvents(clipName);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        private bool SearchInEvents(string clipName)
        {
            try
            {
                if (clipList != null && Events.Count > 0)
                {
                    int num;
                    string clip;
                    foreach (Devices.ListExtDevEvent.ExtDevEventDispItem item in Events)
                    {
                        // Compares only the part after the last '/'. Example: "media/clips/Intro"
                        // gives "Intro". A name with no '/' gives -1, so the whole name is used.
                        // Case is ignored unless CaseSensitiveSearch is set. The first match is
                        // chosen, and true is returned even when ChooseClip refuses the clip on a
                        // recorder channel.
                        num = item.ClipName.LastIndexOf('/');
                        clip = item.ClipName.Substring(num + 1, item.ClipName.Length - num - 1);
                        if (string.Compare(clipName, clip, !caseSensitive) == 0)
                        {
                            ChooseClip(item);
                            return true;
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            
            return false;
        }

        private bool SearchInClips(string clipName)
        {
            try
            {
                if (clipList != null && Clips.Count > 0)
                {
                    int num;
                    string clip;
                    foreach (ListItem item in Clips)
                    {
                        // Same trimming and comparison as SearchInEvents, but ChooseClip receives
                        // the full Value, path included, not the trimmed name.
                        num = item.Value.LastIndexOf('/');
                        clip = item.Value.Substring(num + 1, item.Value.Length - num - 1);
                        if (string.Compare(clipName, clip, !caseSensitive) == 0)
                        {
                            ChooseClip(item.Value);
                            return true;
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            
            return false;
        }

        // thumbnail clip filter
        public void ApplyThumbnailClipFilter(string filterStr)
        {
            try
            {
                // Goes through Instance, which is this object since it is the only instance, so
                // the FilterString notification reaches the same bindings.
                Instance.FilterString = filterStr;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void ForceRefresh()
        {
            try
            {
                // A null SelectedExtDevice throws here and is logged. IDs 29 to 32 inclusive
                // trigger the clip store refresh; any other ID refreshes the lists of that one
                // device.
                int extDevID = CPLHelper.GetExtDevID(SelectedExtDevice.DID);
                if (extDevID >= 29 && extDevID <= 32) // all clip station properties
                {
                    SystemResources.Frame.SystemConfig.ClipStoreRefreshLists();
                }
                else
                {
                    SystemResources.Frame.SystemConfig.ExtDevicesRefreshLists(extDevID);
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        // delete clip
        public void DeleteClip(string selectedClip)
        {
            try
            {
                if (SelectedExtDevice != null)
                {
                    if (clipList != null && Clips.Count > 0)
                    {
                        // The device expects a 1-based position. Example: with Clips ["a","b","c"]
                        // and "b" selected, the loop breaks with i = 2. With no match, i ends at
                        // Count + 1 and the check below returns without deleting. The comparison
                        // is case-sensitive and uses the full Value.
                        short i = 1; //index starts at 1
                        string compareClip;
                        foreach (ListItem item in Clips)
                        {
                            compareClip = item.Value;
                            if (string.Compare(selectedClip, compareClip) == 0)
                            {
                                break;
                            }
                            i++;
                        }

                        if (i > Clips.Count)
                            return;

                        UInt16 index = System.Convert.ToUInt16(i);
                        SelectedExtDevice.Extra.DeleteClip(index);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void DeleteEvent(string selectedClip)
        {
            // There is no try/catch here, so exceptions reach the caller. The event list is read
            // from the device's Events, not from clipList.
            if (SelectedExtDevice != null)
            {
                if (SelectedExtDevice.Extra.Events != null && (((ListBase<Devices.ListExtDevEvent.ExtDevEventDispItem>)SelectedExtDevice.Extra.Events).ItemList as ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>).Count > 0)
                {
                    // Unlike DeleteClip, the position is 0-based. Example: with events ["x","y"]
                    // and "y" selected, i = 1. With no match, i equals Count and the method
                    // returns.
                    short i = 0;
                    string compareClip;
                    foreach (Devices.ListExtDevEvent.ExtDevEventDispItem item in ((ListBase<Devices.ListExtDevEvent.ExtDevEventDispItem>)SelectedExtDevice.Extra.Events).ItemList as ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>)
                    {
                        compareClip = item.ClipName;
                        if (string.Compare(selectedClip, compareClip) == 0)
                        {
                            break;
                        }
                        i++;
                    }
                    //0 is the base index
                    if (i >= (((ListBase<Devices.ListExtDevEvent.ExtDevEventDispItem>)SelectedExtDevice.Extra.Events).ItemList as ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>).Count)
                        return;

                    // The single remaining event is not removed through Delete. Instead, the
                    // device's event list is switched off and the picker is reopened on the clip
                    // and folder lists. Their notifications are raised immediately rather than
                    // through ListReady handlers.
                    if ((((ListBase<Devices.ListExtDevEvent.ExtDevEventDispItem>)SelectedExtDevice.Extra.Events).ItemList as ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>).Count == 1)  //if the last one, then use files mode
                    {
                        SelectedExtDevice.Extra.EventListActive.Property = false;
                        CloseClipSelection();
                        EventListActive = false;
                        clipList = SelectedExtDevice.Extra.GetClipList();
                        clipList.Subscribe();
                        this.OnPropertyChanged("Clips");
                        this.OnPropertyChanged("ThumbnailClips");
                        folderList = SelectedExtDevice.Extra.GetFolderList();
                        folderList.Subscribe();
                        this.OnPropertyChanged("Folders");

                    }
                    else
                    {
                        // The zero-based position found above is passed directly to the device's
                        // event list.
                        SelectedExtDevice.Extra.Events.Delete(i);
                    }
                }
            }
        }


        #endregion public methods

        /// <summary>
        /// IsFileOpsVisible, IsDeleteClip and SelectedDeleteClip are only stored and notified here;
        /// no code in this class reads them.
        /// </summary>
        bool isFileOpsVisible;
        public bool IsFileOpsVisible
        {
            get { return isFileOpsVisible; }
            set { isFileOpsVisible = value; OnPropertyChanged("IsFileOpsVisible"); }
        }

        bool isDeleteClip = false;
        public bool IsDeleteClip
        {
            get { return isDeleteClip; }
            set { isDeleteClip = value; OnPropertyChanged("IsDeleteClip"); }
        }

        string selectedDeleteClip = string.Empty;
        public string SelectedDeleteClip
        {
            get { return selectedDeleteClip; }
            set { selectedDeleteClip = value; OnPropertyChanged("SelectedDeleteClip"); }
        }

        /// <summary>
        /// Read by both ChooseClip overloads; when true, a program clip may be loaded on a recorder
        /// channel.
        /// </summary>
        bool isSelectRecordClipOn = false; // select record clip, allowed even while recording
        public bool IsSelectRecordClipOn
        {
            get { return isSelectRecordClipOn; }
            set { isSelectRecordClipOn = value; OnPropertyChanged("IsSelectRecordClipOn"); }
        }

        #endregion ClipPicker Interface

        #region External Device PID modifications
        /// <summary>
        /// The same handler is attached to eight properties, so a change to any of them recomputes
        /// the main device's gang pairing. The direct call with null arguments computes it once as
        /// soon as the device is placed in a pane. UnsubscribeFromExtDevExPIDs must list the same
        /// eight properties, or handlers stay attached to devices that have left their pane.
        /// </summary>
        public void SubscribeToExtDevExPIDs(ExternalDeviceEx dev)
        {
            if (dev != null)
            {
                (dev.Extra.LogicalDeviceName as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.MachineControl as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.Extra.AcquiredDeviceID as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.SerialPortNum as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.OmnibusDeviceIPAddress as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.Extra.ExtDevDeviceType as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                (dev.Extra.PrimaryGangDevice as DeviceProperty).PropertyChanged += OnExtDevExtPIDChanged;
                OnExtDevExtPIDChanged(null, null);
            }
        }

        public void UnsubscribeFromExtDevExPIDs(ExternalDeviceEx dev)
        {
            if (dev != null)
            {
                (dev.Extra.LogicalDeviceName as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.MachineControl as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.Extra.AcquiredDeviceID as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.SerialPortNum as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.OmnibusDeviceIPAddress as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.Extra.ExtDevDeviceType as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
                (dev.Extra.PrimaryGangDevice as DeviceProperty).PropertyChanged -= OnExtDevExtPIDChanged;
            }
        }

        private void OnExtDevExtPIDChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both arguments are ignored, so the null call from SubscribeToExtDevExPIDs works.
            // Only when the main device's PrimaryGangDevice is 65535 does it scan every system
            // external device and collect the logical names of those whose PrimaryGangDevice
            // equals the main device's ID.
            if (MainDevice != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                Int32 primainDevID = Convert.ToInt32(MainDevice.Extra.PrimaryGangDevice.Property), primeDevID;

                //for master
                if (primainDevID == 65535) //for master
                {
                    foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                    {
                        primeDevID = Convert.ToInt32(extDev.Extra.PrimaryGangDevice.Property);
                        if (primeDevID == MainDevice.ID)
                            sb.Append(extDev.Extra.LogicalDeviceName.Property.ToString() + ", ");
                    }
                    // Example: matches "A" and "B" build "A, B, ", which is trimmed by two
                    // characters to "A, B". With no match, GangsPairing keeps its previous value
                    // instead of being cleared.
                    if (sb.Length > 2)
                    {
                        MainDevice.GangsPairing = sb.ToString(0, sb.Length - 2);
                    }
                }
            }
        }

        #endregion External Device PID modifications

        #region Record Enable

        /// <summary>
        /// IsRecordEnableBusy, IsRecEnableButton and IsBusyDeleting are only stored and notified in
        /// this class.
        /// </summary>
        bool isRecordEnableBusy = false;
        public bool IsRecordEnableBusy
        {
            get { return isRecordEnableBusy; }
            set { isRecordEnableBusy = value; OnPropertyChanged("IsRecordEnableBusy"); }
        }

        bool isRecEnableButton = false;
        public bool IsRecEnableButton
        {
            get { return isRecEnableButton; }
            set { isRecEnableButton = value; OnPropertyChanged("IsRecEnableButton"); }
        }

        bool isBusyDeleting = false;
        public bool IsBusyDeleting
        {
            get { return isBusyDeleting; }
            set { isBusyDeleting = value; OnPropertyChanged("IsBusyDeleting"); }
        }

        string previousFolder = string.Empty;
        public string PreviousFolder
        {
            get { return previousFolder; }
            // Unlike the other setters, this one raises no change notification, so bound views do
            // not refresh when it changes.
            set { previousFolder = value; }
        }

        #endregion Record Enable
    }
}
