/*
 * A singleton page model for an external device's event list, plus a fixed sample collection of
 * twenty outputs. SelectSource stores the chosen device and, if its device type matches an
 * eMachineDeviceType value, starts a worker thread. That thread initialises ClipStoreExtDev for
 * CLIPSTORE devices, marshals the folder, clip and event list fetches to the dispatcher, and
 * resets both master indices. The fetches swap subscriptions only when the device differs from
 * oldSelectedExtDevice, and only GetEventList updates that field, so GetEventList must run last.
 * ListReady handlers raise property changes so bindings re-read the lists, and MasterEventIndex
 * changes trigger auto-load cueing that DeferAutoLoadClip tokens can hold back.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Threading;
using Devices;
using SharedEnums;
using System.Diagnostics.CodeAnalysis;
using CplClient;
using CsLib;
using MMS_Master.Pages.EngSetup;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.DevicePages
{
    public class TestData : ObservableCollection<Data>
    {
        public TestData()
        {
            // The constructor takes the upper flag before the lower one, so Outputs 4 and 17 set
            // UpperBracket and Outputs 5 and 18 set LowerBracket.
            this.Add(new Data(" Output 1", 1, false, false));
            this.Add(new Data(" Output 2", 2, false, false));
            this.Add(new Data(" Output 3", 3, false, false));
            this.Add(new Data(" Output 4", 4, true, false));
            this.Add(new Data(" Output 5", 5, false, true));
            this.Add(new Data(" Output 6", 6, false, false));
            this.Add(new Data(" Output 7", 7, false, false));
            this.Add(new Data(" Output 8", 8, false, false));
            this.Add(new Data(" Output 9", 9, false, false));
            this.Add(new Data(" Output 10", 10, false, false));
            this.Add(new Data(" Output 11", 11, false, false));
            this.Add(new Data(" Output 12", 12, false, false));
            this.Add(new Data(" Output 13", 13, false, false));
            this.Add(new Data(" Output 14", 14, false, false));
            this.Add(new Data(" Output 15", 15, false, false));
            this.Add(new Data(" Output 16", 16, false, false));
            this.Add(new Data(" Output 17", 17, true, false));
            this.Add(new Data(" Output 18", 18, false, true));
            this.Add(new Data(" Output 19", 19, false, false));
            this.Add(new Data(" Output 20", 20, false, false));
        }
    }
    public class Data
    {
        private string strNum;
        private int intNum;
        private bool loBracket;
        private bool upBracket;

        /// <summary>
        /// Parameter order is upper, then lower, which is the reverse of the field declaration
        /// order.
        /// </summary>
        public Data(string numOutput, int count, bool upper, bool lower)
        {
            strNum = numOutput;
            intNum = count;
            upBracket = upper;
            loBracket = lower;
        }
        public string StringCount
        {
            get { return strNum; }
            set { strNum = value; }
        }
        public int NumList
        {
            get { return intNum; }
            set { intNum = value; }
        }
        public bool LowerBracket
        {
            get { return loBracket; }
            set { loBracket = value; }
        }
        public bool UpperBracket
        {
            get { return upBracket; }
            set { upBracket = value; }
        }
    }

    public class EventListModel : PageModelBase
    {
        /// <summary>
        /// Created lazily on the first read of Instance, and kept for the life of the process.
        /// </summary>
        private static EventListModel instance = null;
        /// <summary>
        /// Static empty collections returned when no list is held, so bindings see an empty list
        /// rather than null. ClipList and FolderList share the same EmptyCollection instance.
        /// </summary>
        private static readonly ObservableCollection<ListItem> EmptyCollection = new ObservableCollection<ListItem>();
        private static readonly ObservableCollection<ListExtDevEvent.ExtDevEventDispItem> EmptyEvtCollection = new ObservableCollection<ListExtDevEvent.ExtDevEventDispItem>();
        private static readonly ObservableCollection<ListClips.ListDispItem> EmptyThumbnailCollection = new ObservableCollection<ListClips.ListDispItem>();
        private bool isFileOpsVisible;
        /// <summary>
        /// The device whose lists were last subscribed. It is set only at the end of GetEventList's
        /// resubscribe branch and compared by reference in all three Get*List methods.
        /// </summary>
        public Devices.ExternalDevice oldSelectedExtDevice = null;
        private Devices.ExternalDevice selectedExtDevice;
        private bool isEventListProcessing;
        private IItemList clipList;
        private IItemList folderList;
        private IItemList eventList;
        /// <summary>
        /// Cleared by eventList_ListReady whenever the event list turns out empty.
        /// </summary>
        private ListExtDevEvent.ExtDevEventDispItem clipboardItem;
        private PrevOperationItem prevOperation;
        private bool undoState;
        private bool isListView;
        private bool isAutoLoadOn;
        /// <summary>
        /// Number of outstanding AutoLoadClipDeferer objects. Auto-load runs only while this is
        /// zero or below.
        /// </summary>
        private int autoLoadCurrentClipDeferCount;


        /// <summary>
        /// Immutable record of one edit: the item, its list index and the operation. Being a
        /// struct, its default value has a null item, index 0 and the default operation.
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

        public bool IsFileOpsVisible
        {
            get { return this.isFileOpsVisible; }
            set { this.isFileOpsVisible = value; OnPropertyChanged("IsFileOpsVisible"); }
        }

        public Devices.ExternalDevice SelectedExtDevice
        {
            get { return this.selectedExtDevice; }
            set { this.selectedExtDevice = value; OnPropertyChanged("SelectedExtDevice"); }
        }

        public bool IsEventListProcessing
        {
            get { return this.isEventListProcessing; }
            set { this.isEventListProcessing = value; OnPropertyChanged("IsEventListProcessing"); }
        }

        /// <summary>
        /// Uses an as-cast, so a held list whose ItemList is some other collection type yields null
        /// rather than the empty collection.
        /// </summary>
        public ObservableCollection<ListItem> ClipList
        {
            get
            {
                if (clipList == null) return EmptyCollection;
                return clipList.ItemList as ObservableCollection<ListItem>;
            }
        }

        /// <summary>
        /// Requires the held clip list to be a ListClips, because the result of the as-cast is
        /// dereferenced directly.
        /// </summary>
        public ObservableCollection<ListClips.ListDispItem> ThumbnailClips
        {
            get
            {
                if (clipList == null)
                {
                    return EmptyThumbnailCollection;
                }
                else
                {
                    return (clipList as ListClips).Clips;
                }
            }
        }

        public ObservableCollection<ListItem> FolderList
        {
            get
            {
                if (folderList == null) return EmptyCollection;
                return folderList.ItemList as ObservableCollection<ListItem>;
            }
        }

        /// <summary>
        /// Unlike EventList, this returns null when no event list is held, rather than an empty
        /// collection.
        /// </summary>
        public ListExtDevEvent Events
        {
            get
            {
                return eventList as ListExtDevEvent;
            }
        }

        public ObservableCollection<ListExtDevEvent.ExtDevEventDispItem> EventList
        {
            get
            {
                if (eventList == null) return EmptyEvtCollection;
                return eventList.ItemList as ObservableCollection<ListExtDevEvent.ExtDevEventDispItem>;
            }
        }

        private int priEditCtrlOp = 0;
        public int PriEditCtrlOp
        {
            get { return priEditCtrlOp; }
            set { this.priEditCtrlOp = value; OnPropertyChanged("PriEditCtrlOp"); }
        }

        [ExcludeFromCodeCoverage]
        protected EventListModel()
        {
            try
            {
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
               LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage]
        public static EventListModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventListModel();
                }
                return instance;
            }
        }

        [ExcludeFromCodeCoverage] 
        public void UpdateDevice()
        {
            // Keeps the current device if it is still enabled, otherwise switches to the first
            // enabled one. Then it reloads lists for whatever is selected, which may be unchanged
            // or null.
            Instance.ResetSelectedExtDev();
            Instance.SelectSource(Instance.SelectedExtDevice);
        }

        /// <summary>
        /// Scrolls each list back to the top. Each list is skipped if null or if it has no visual
        /// children yet, for example before its template is applied. The template's root must be a
        /// ScrollViewer: otherwise the as-cast gives null, ScrollToTop throws, the error is logged,
        /// and the second list is not scrolled.
        /// </summary>
        public void ClipBrowserListUpdate(ItemsControl clipBrowserList, ItemsControl clipThumbnailBrowserList)
        {
            try
            {
                if (clipBrowserList != null)
                {
                    if (VisualTreeHelper.GetChildrenCount(clipBrowserList) != 0)
                    {
                        ScrollViewer sv = VisualTreeHelper.GetChild(clipBrowserList, 0) as ScrollViewer;
                         sv.ScrollToTop();
                    }
                }
                if (clipThumbnailBrowserList != null)
                {
                    if (VisualTreeHelper.GetChildrenCount(clipThumbnailBrowserList) != 0)
                    {
                        ScrollViewer sv = VisualTreeHelper.GetChild(clipThumbnailBrowserList, 0) as ScrollViewer;
                        sv.ScrollToTop();
                    }
                }
            }

            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }


        public delegate void GetListCallback();

        [ExcludeFromCodeCoverage] 
        public void SelectSource(Devices.ExternalDevice src)
        {
            Thread tr;
            try
            {
                SelectedExtDevice = src;
                if (SelectedExtDevice != null)
                {
                    if (SelectedExtDevice.Extra.ExtDevDeviceType.Property != null)
                    {
                        foreach (eMachineDeviceType type in Enum.GetValues(typeof(eMachineDeviceType)))
                        {
                            if (SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString() == Enum.Format(typeof(eMachineDeviceType), type, "d").ToString())
                            {
                                ThreadStart threadProc = new ThreadStart(() =>
                                {
                                    try
                                    {
                                        // Serialises loader threads started by repeated
                                        // SelectSource calls. The Get*InMainThread calls only post
                                        // to the dispatcher from here, so the lock covers the
                                        // posting, not the fetches themselves. SelectedExtDevice
                                        // is read inside the thread, so a later selection made
                                        // before it runs changes which device is used.
                                        lock (this)
                                        {
                                            eMachineDeviceType deviceType = (eMachineDeviceType)Enum.Parse(typeof(eMachineDeviceType), SelectedExtDevice.Extra.ExtDevDeviceType.Property.ToString());
                                            if (deviceType == eMachineDeviceType.CLIPSTORE)
                                            {
                                                ClipStoreExtDev.Instance.Initialize(GetSelectedExtDevIPAdd(SelectedExtDevice));
                                            }

                                            GetFolderListInMainThread();
                                            GetClipListInMainThread();
                                            GetEventListInMainThread();
                                            // Runs on the worker thread just after the fetches are
                                            // posted, so the indices can be reset before the new
                                            // lists arrive. A change to MasterEventIndex also
                                            // triggers auto-load from this thread.
                                            MasterClipIndex = 0;
                                            MasterEventIndex = 0;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.LogException(ex);
                                    }
                                });

                                tr = new Thread(threadProc);
                                tr.Start();
                                break;
                            }
                        }
                    }

                }
            }

            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Re-posts itself at Send priority when called off the UI thread. It runs the fetch
        /// directly when already on that thread or when there is no Dispatcher. The clip and event
        /// versions below follow the same pattern.
        /// </summary>
        private void GetFolderListInMainThread()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Delegate)new GetListCallback(GetFolderListInMainThread));
                }
                else
                {
                    GetFolderList();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void GetClipListInMainThread()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Delegate)new GetListCallback(GetClipListInMainThread));
                }
                else
                {
                    GetClipList();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void GetEventListInMainThread()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Delegate)new GetListCallback(GetEventListInMainThread));
                }
                else
                {
                    GetEventList();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage] 
        public void ResetSelectedExtDev()
        {
            // If the current device is enabled it is kept. Otherwise the first enabled device, in
            // SystemResources.Frame.ExternalDevices order, is chosen. If none is enabled, the
            // selection is left as it was, even when disabled. An IsEnabled value that is not a
            // bool makes the cast throw, which is logged and ends the search.
            try
            {
                bool enabled = false;
                if (selectedExtDevice != null)
                {
                    enabled = (Boolean)selectedExtDevice.Extra.IsEnabled.Property;
                    if (enabled) return;
                }
                foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                {
                    enabled = (Boolean)extDev.Extra.IsEnabled.Property;
                    if (enabled)
                    {
                        SelectedExtDevice = extDev;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage] 
        public void UnsubscribeFolderList()
        {
            try
            {
                if (folderList != null)
                {
                    folderList.Unsubscribe();
                    folderList = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage] 
        public void UnsubscribeClipList()
        {
            try
            {
                if (clipList != null)
                {
                    clipList.Unsubscribe();
                    clipList = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage] 
        public void UnsubscribeEventList()
        {
            try
            {
                if (eventList != null)
                {
                    eventList.ListReady -= eventList_ListReady;
                    eventList.Unsubscribe();
                    eventList = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Takes the resubscribe branch when no device has been subscribed yet or the selection
        /// differs by reference. On the first selection of device A all three lists subscribe and
        /// GetEventList records A, so reselecting A takes the else branch. There the fresh result
        /// is stored without Subscribe or ListReady wiring. A null selectedExtDevice throws here
        /// and is logged.
        /// </summary>
        public void GetFolderList()
        {
            try
            {
                if (oldSelectedExtDevice == null || selectedExtDevice != oldSelectedExtDevice)
                {
                    if (folderList != null)
                    {
                        folderList.ListReady -= folderList_ListReady;
                    }
                    UnsubscribeFolderList();
                    folderList = selectedExtDevice.Extra.GetFolderList();
                    if (folderList != null)
                    {
                        folderList.Subscribe();
                        folderList.ListReady += folderList_ListReady;
                    }
                }
                else
                {
                    folderList = selectedExtDevice.Extra.GetFolderList();
                }
               
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage] 
        private void folderList_ListReady(object sender, EventArgs e)
        {
            try
            {
                OnPropertyChanged("FolderList");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void GetClipList()
        {
            try
            {
                if (oldSelectedExtDevice == null || selectedExtDevice != oldSelectedExtDevice)
                {
                    if (clipList != null)
                    {
                        clipList.ListReady -= clipList_ListReady;
                    }
                    UnsubscribeClipList();
                    clipList = selectedExtDevice.Extra.GetClipList();
                    if (clipList != null)
                    {
                        clipList.Subscribe();
                        clipList.ListReady += clipList_ListReady;
                    }
                }
                else
                {
                    clipList = selectedExtDevice.Extra.GetClipList();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        [ExcludeFromCodeCoverage]
        private void clipList_ListReady(object sender, EventArgs e)
        {
            // Both properties derive from clipList, so one ready event refreshes both the
            // thumbnail and the list bindings.
            OnPropertyChanged("ThumbnailClips");
            OnPropertyChanged("ClipList");
        }

        public void GetEventList()
        {
            try
            {
                if (oldSelectedExtDevice == null || selectedExtDevice != oldSelectedExtDevice)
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

                    // The only place oldSelectedExtDevice changes. The folder and clip fetches
                    // must already have run for this device, or they would see it as unchanged and
                    // skip resubscribing.
                    oldSelectedExtDevice = selectedExtDevice;
                }
                else
                {
                    eventList = selectedExtDevice.Extra.GetEventList();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public int MasterEventIndex
        {
            get
            {
                return masterEventIndex;
            }
            // Raises the change on every set, but auto-load fires only on a real change. Setting 2
            // over 2 just notifies.
            set
            {
                bool indexChanged = masterEventIndex != value;
                masterEventIndex = value;
                OnPropertyChanged("MasterEventIndex");

                if (indexChanged)
                {
                    AutoLoadCurrentClip();
                }
            }
        }

        public int MasterClipIndex
        {
            get
            {
                return masterClipIndex;
            }
            // Unlike MasterEventIndex, a change here never triggers auto-load.
            set
            {
                masterClipIndex = value;
                OnPropertyChanged("MasterClipIndex");
            }
        }

        private void eventList_ListReady(object sender, EventArgs e)
        {
            try
            {
                // Marks loading done before the list is examined, so the flag clears even if a
                // later step throws.
                IsEventListProcessing = false;
                // When the list is empty, the clipboard item, undo flag and index are each reset
                // only if set, avoiding redundant notifications. The index reset goes through the
                // setter, so it can trigger auto-load.
                if (EventList.Count == 0)
                {
                    if (ClipboardItem != null)
                        ClipboardItem = null;
                    if (undoState)
                        UndoState = false;
                    if (masterEventIndex != 0)
                        MasterEventIndex = 0;
                }
                else if (MasterEventIndex == EventList.Count)
                    MasterEventIndex -= 1;
                
                OnPropertyChanged("EventList");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private int masterEventIndex = 0;
        private int masterClipIndex = 0;
        public ListExtDevEvent.ExtDevEventDispItem ClipboardItem
        {
            get { return clipboardItem; }
            set { clipboardItem = value; OnPropertyChanged("ClipboardItem"); }
        }
        public PrevOperationItem PrevOperation
        {
            get { return prevOperation; }
            set { prevOperation = value; OnPropertyChanged("PrevOperation"); }
        }

        public bool UndoState
        {
            get { return undoState; }
            set { undoState = value; OnPropertyChanged("UndoState"); }
        }

        public bool IsListView
        {
            get
            {
                return isListView;
            }
            set
            {
                isListView = value;
                OnPropertyChanged("IsListView");
            }
        }

        public bool IsAutoLoadOn
        {
            get
            {
                return isAutoLoadOn;
            }
            // Turning auto-load on does not cue anything itself; the next index change or deferer
            // release does.
            set
            {
                isAutoLoadOn = value;
                OnPropertyChanged("IsAutoLoadOn");

            }
        }

        /// <summary>
        /// Groups a quantity of asynchronous load requests that will occur within a given period of time. For best results, use in a
        /// using() { ...code... } too ensure that the DeferAutoLoadClip function exits at the appropriate time. 
        /// 
        /// A minor race condition exists with the asynchronous calls triggered at the end of the DeferAutoLoadClip function. If
        /// the message queue clears between the last reference to the returned object and the triggering of the finalizer (which
        /// primitively decrements the counter) then it is possible that a DeferAutoLoadClip may occur without subsequent triggering.
        /// </summary>
        public IDisposable DeferAutoLoadClip()
        {
            return new AutoLoadClipDeferer(this);
        }

        private class AutoLoadClipDeferer : IDisposable
        {
            /// <summary>
            /// Constructs a new AutoLoadClipDeferer and registers it with the specified model.
            /// </summary>
            public AutoLoadClipDeferer(EventListModel parent)
            {
                this.Parent = parent;
                Parent.AutoLoadCurrentClipDeferCount++;
            }

            /// <summary>
            /// Finalizes the AutoLoadClipDeferer by reducing the deferment count, and triggering auto-load.
            /// </summary>
            ~AutoLoadClipDeferer()
            {
                Dispose(false);
            }

            /// <summary>
            /// From the finalizer, the work is posted to the dispatcher when there is one. Each call
            /// decrements the count, so each deferer must be disposed exactly once.
            /// </summary>
            protected void Dispose(bool disposing)
            {
                EventListModel parent = Parent;
                if (!disposing && parent.Dispatcher != null && !parent.Dispatcher.CheckAccess())
                {
                    parent.Dispatcher.BeginInvoke(new Action(() => Dispose(true)));
                    return;
                }
                try
                {
                    parent.AutoLoadCurrentClipDeferCount--;
                    parent.AutoLoadCurrentClip();
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            private EventListModel TransferedParent;
            public EventListModel Parent
            {
                get
                {
                    return TransferedParent;
                }
                private set
                {
                    TransferedParent = value;
                }
            }

            #region IDisposable Members

            /// <summary>
            /// Explicit interface implementation, so a caller needs an IDisposable reference or a
            /// using block. SuppressFinalize stops the finalizer from decrementing the count a
            /// second time.
            /// </summary>
            void IDisposable.Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
        }

        /// <summary>
        /// A plain counter with no change notification. Only the deferer changes it in this code.
        /// </summary>
        public int AutoLoadCurrentClipDeferCount
        {
            get
            {
                return autoLoadCurrentClipDeferCount;
            }
            set
            {
                autoLoadCurrentClipDeferCount = value;
            }
        }

        /// <summary>
        /// Collects five device properties in a fixed order for the converter's multi-value
        /// Convert, with no target type, parameter or culture. The order must match what the
        /// converter expects, and its result must be a string or null for the cast to succeed.
        /// </summary>
        private string GetSelectedExtDevIPAdd(Devices.ExternalDevice dev)
        {
            PDExtDevPortIPConverter conv = new PDExtDevPortIPConverter();
            Object nameObj = dev.Extra.LogicalDeviceName.Property;
            Object controlObj = dev.MachineControl.Property;
            Object vtrIfObj = dev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property;
            Object portObj = dev.SerialPortNum.Property;
            Object ipAddObj = dev.OmnibusDeviceIPAddress.Property;
            string returnVal = (string)conv.Convert(new object[] { nameObj, controlObj, vtrIfObj, portObj, ipAddObj }, null, null, null);
            return returnVal;
        }

        [ExcludeFromCodeCoverage]
        public void AutoLoadCurrentClip()
        {
            // Uses less than or equal, so a count driven below zero still allows loading.
            if (IsAutoLoadOn && AutoLoadCurrentClipDeferCount <=0)
            {
                LoadClip();
            }
        }

        [ExcludeFromCodeCoverage]
        public void LoadClip()
        {
            // Event identifiers are one-based: MasterEventIndex 0 sends 1, and 4 sends 5.
            // Convert.ToInt16 throws for an index above 32766. BitConverter uses the machine's
            // byte order, and nothing is caught here, so errors reach the caller, such as the
            // MasterEventIndex setter.
            Int16 eventidentifier = System.Convert.ToInt16(MasterEventIndex + 1);
            byte[] eventidentifierbytes = BitConverter.GetBytes(eventidentifier);
            Instance.SelectedExtDevice.Extra.CueEvent(eventidentifierbytes);
           

        }
        [ExcludeFromCodeCoverage]
        public void CueClip()
        {
            // Sends identifier 0, outside the one-based range LoadClip sends, as two bytes built
            // the same way.
            byte[] eventidentifierbytes = BitConverter.GetBytes(System.Convert.ToInt16(0));
            Instance.SelectedExtDevice.Extra.CueEvent(eventidentifierbytes);
        }

    }
}
