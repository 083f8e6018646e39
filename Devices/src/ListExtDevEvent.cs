/*
 * Mirrors a device's external-device event list, received through the list subscription, as an
 * observable list of display items. Raw items are kept in extDevEventList in the order their
 * handles link them: each item's NewDataHandle names the handle of the item after it. The display
 * list itemList is rebuilt from extDevEventList after a complete list, a modify or a remove.
 * Insert, Modify and Delete only send requests through the subscription; the local lists change
 * only in OnReceiveExtDevEventItemEvent. For each shown clip, a background pump thread fetches a
 * thumbnail and clip length and writes them into the display item with that handle.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SharedEnums;
using CplClient;

namespace Devices
{
    public class ListExtDevEvent : Devices.CplList.ObservableListBase<ListExtDevEvent.ExtDevEventDispItem>, IPIDSubscriber
    {
        /// <summary>
        /// Set from the external device's type property in OnExtDevTypePropertyChanged; thumbnails
        /// are queued only while it is true.
        /// </summary>
        public bool IsSummitSolo;
        /// <summary>
        /// True when the external device ID is 29 to 32, which makes thumbnails and lengths come
        /// from ClipStore instead of ClipStoreExtDev.
        /// </summary>
        public bool IsClipStore;
        /// <summary>
        /// True from the first AddItem into an empty list until StopPumpThread; it guards every use
        /// of itemQueue and exitEvent, which exist only after InitializeThreading.
        /// </summary>
        bool isThreadInit;
        /// <summary>
        /// Raw items in linked order; null until the first ListDataBegin, so an AddItem before then
        /// throws and is logged.
        /// </summary>
        List<ExtDevEventItem> extDevEventList;

        /// <summary>
        /// Thumbnail requests waiting for the pump thread; adding one sets resumeEvent through
        /// itemQueue_AddItem.
        /// </summary>
        protected ItemQueue<ThreadQueueItem> itemQueue;

        /// <summary>
        /// When the pump thread sees this set, it stops itself and clears pumpThread.
        /// </summary>
        protected bool threadExited;
        protected Thread pumpThread;
        /// <summary>
        /// Wakes the pump thread from WaitAny when a request is queued.
        /// </summary>
        protected AutoResetEvent resumeEvent;
        /// <summary>
        /// Set once to end the current pump thread; each InitializeThreading makes a new one.
        /// </summary>
        ManualResetEvent exitEvent;
        /// <summary>
        /// Keeps creation of the threading objects apart from the pump thread's thumbnail updates.
        /// </summary>
        protected object objLock = new object();

        public ListExtDevEvent(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            try
            {
                PIDSubscriber = this;

                // Raw items arrive through this event, and the ListReady hook rebuilds the display
                // list once a full list is in.
                listSub.ReceiveExtDevEventItemEvent += new CPLListSubscription.ReceiveExtDevEventItemHandler(OnReceiveExtDevEventItemEvent);
                this.ListReady += new EventHandler(OnExtDevEventListReady);

                // External device IDs count from 1. For example, ID 30 lies in 29 to 32 and
                // selects ClipStore, while ID 28 selects ClipStoreExtDev.
                int extNum = CPLHelper.GetExtDevID(this.DID);
                if ((extNum >= 29) && (extNum <= 32))
                    IsClipStore = true;
                else
                    IsClipStore = false;
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        void OnExtDevEventListReady(object sender, EventArgs e)
        {
            try { ProcessExtDevEventItem(); }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        void OnReceiveExtDevEventItemEvent(object sender, ExtDevEventItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // A new full list begins, so any pump thread is told to exit and its pending
                    // requests are dropped. The next AddItem into the empty list starts a fresh
                    // thread.
                    case E_ListItemStatusStates.ListDataBegin:
                        if (isThreadInit)
                        {
                            itemQueue.Clear();
                            StopPumpThread();
                        }
                        if (extDevEventList != null)
                            extDevEventList.Clear();
                        extDevEventList = new List<ExtDevEventItem>();
                        break;
                    // The display list is rebuilt in OnExtDevEventListReady through ListReady, not
                    // once for each added item.
                    case E_ListItemStatusStates.ListDataComplete:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.AddItem:
                        // The first item of a list also starts the pump thread if none is running,
                        // so later thumbnail requests have a queue to go to.
                        if (extDevEventList.Count == 0)
                        {
                            if (!isThreadInit)
                            {
                                isThreadInit = true;
                                InitializeThreading();
                            }
                            extDevEventList.Add(e.Item);
                        }
                        else if (extDevEventList[extDevEventList.Count - 1].NewDataHandle == e.Item.ItemHandle)
                            extDevEventList.Add(e.Item);
                        else
                        {
                            // This is reached when the list is not empty and the last item's
                            // NewDataHandle differs from this item's handle, so the item goes
                            // before the entry its NewDataHandle points at. Example: with A(handle
                            // 1, next 2) and B(2, next 3), C(5, next 2) matches B at index 1 and
                            // the list becomes A, C, B. If no entry matches, C is appended.
                            int cListCount = extDevEventList.Count;
                            bool hasInserted = false;

                            for (int i = 0; i < cListCount; ++i)
                            {
                                if (extDevEventList[i].ItemHandle == e.Item.NewDataHandle)
                                {
                                    // If an entry with C's own handle already exists, the match
                                    // still counts as handled, so the duplicate is neither
                                    // inserted nor appended below.
                                    if (extDevEventList.Find(item => e.Item.ItemHandle == item.ItemHandle) == null)
                                        extDevEventList.Insert(i, e.Item);
                                    hasInserted = true;
                                    break;
                                }
                            }

                            if (!hasInserted)
                                extDevEventList.Add(e.Item);
                        }
                        break;
                    case E_ListItemStatusStates.ModifyItem:
                        // Every entry with the item's handle is replaced at its own position; then
                        // the display list is rebuilt.
                        for (int i = 0; i < extDevEventList.Count; ++i)
                        {
                            if (extDevEventList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                extDevEventList.RemoveAt(i);
                                extDevEventList.Insert(i, e.Item);
                            }
                        }
                        ProcessExtDevEventItem();
                        break;
                    case E_ListItemStatusStates.RemoveItem:
                        // Only the first entry with that handle is removed before the display list
                        // is rebuilt.
                        for (int i = 0; i < extDevEventList.Count; ++i)
                        {
                            if (extDevEventList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                extDevEventList.RemoveAt(i);
                                break;
                            }
                        }
                        ProcessExtDevEventItem();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Entries named "#UNLOAD LIST#" stay in extDevEventList but get no display item, so an
        /// index into itemList can be lower than the same entry's index in extDevEventList.
        /// </summary>
        void ProcessExtDevEventItem()
        {
            // itemList is always cleared, so the display list is rebuilt from extDevEventList alone.
            itemList.Clear();

            foreach (ExtDevEventItem extDevEvent in extDevEventList)
            {
                if (extDevEvent.ClipName != "#UNLOAD LIST#")
                {
                    ListExtDevEvent.ExtDevEventDispItem dispItem = new ExtDevEventDispItem();
                    dispItem.ItemHandle = extDevEvent.ItemHandle;
                    dispItem.NextItemHandle = extDevEvent.NewDataHandle;
                    dispItem.ItemSize = extDevEvent.ItemSize;
                    dispItem.ItemStatus = extDevEvent.ItemStatus;
                    dispItem.MarkInPoint = extDevEvent.MarkInPoint;
                    dispItem.ClipName = extDevEvent.ClipName;

                    // The pump thread looks the item up by handle when the request runs and skips
                    // the update if no display item has that handle by then.
                    AddThumbnail(extDevEvent.ClipName,extDevEvent.ItemHandle);

                    itemList.Add(dispItem);
                }
            }
        }

        /// <summary>
        /// Asks the subscription to add itemToAdd before the entry at index in extDevEventList by
        /// setting NextItemHandle to that entry's handle. For an empty list, or an index at or past
        /// the end, the caller's NextItemHandle is kept. Returns false if anything throws.
        /// </summary>
        public bool Insert(int index, ExtDevEventDispItem itemToAdd)
        {
            try
            {
                if (extDevEventList.Count != 0)
                {
                    if (extDevEventList.Count > index)
                        itemToAdd.NextItemHandle = extDevEventList[index].ItemHandle;
                }

                itemToAdd.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.AddItem;

                ProcessItem(itemToAdd);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Sends itemToModify as ModifyItem with NextItemHandle set to the handle at index in
        /// extDevEventList; an index out of range throws, and the method returns false.
        /// </summary>
        public bool Modify(int index, ExtDevEventDispItem itemToModify)
        {
            try
            {
                itemToModify.NextItemHandle = extDevEventList[index].ItemHandle;
                itemToModify.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.ModifyItem;
                ProcessItem(itemToModify);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Here index points into the display list, not extDevEventList. The display item itself is
        /// changed: its NextItemHandle becomes its own handle and its status becomes RemoveItem
        /// before it is sent.
        /// </summary>
        public bool Delete(int index)
        {
            try
            {
                ExtDevEventDispItem itemToDelete = itemList[index];
                itemToDelete.NextItemHandle = itemToDelete.ItemHandle;
                itemToDelete.ItemStatus = (ushort)SharedEnums.E_ListItemStatusStates.RemoveItem;
                ProcessItem(itemToDelete);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Copies a display item into an ExtDevEventItem and sends it through SetEventList; neither
        /// local list is changed here.
        /// </summary>
        public void ProcessItem(ExtDevEventDispItem item)
        {
            ExtDevEventItem extDevEvent = new ExtDevEventItem();
            extDevEvent.ItemHandle = item.ItemHandle;
            extDevEvent.ItemSize = item.ItemSize;
            extDevEvent.ItemStatus = item.ItemStatus;
            extDevEvent.NewDataHandle = item.NextItemHandle;
            extDevEvent.ClipName = item.ClipName;
            extDevEvent.MarkInPoint = item.MarkInPoint;

            listSub.SetEventList(DID, LID, this.ListNumber, extDevEvent);
        }

        /// <summary>
        /// Drops pending thumbnail requests and detaches the device type handler that SubscribePIDs
        /// attached; the device is found at ExternalDevices[extNum - 1] because IDs count from 1.
        /// </summary>
        public void UnsubscribePIDs()
        {
            if (isThreadInit)
                itemQueue.Clear();

            int extNum = CPLHelper.GetExtDevID(DID);
            (Frame.Instance.ExternalDevices[extNum - 1].Extra.ExtDevDeviceType as Devices.CplParameters.DeviceProperty).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnExtDevTypePropertyChanged);
        }

        public void SubscribePIDs()
        {
            if (isThreadInit)
                itemQueue.Clear();

            int extNum = CPLHelper.GetExtDevID(DID);
            Devices.CplParameters.DeviceProperty prop = Frame.Instance.ExternalDevices[extNum - 1].Extra.ExtDevDeviceType as Devices.CplParameters.DeviceProperty;
            prop.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnExtDevTypePropertyChanged);
            // Called once directly so that IsSummitSolo matches the current device type before any
            // change is raised; null arguments are fine because the handler reads only the sender.
            OnExtDevTypePropertyChanged(prop, null);
        }

        private void OnExtDevTypePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            IProperty prop = sender as IProperty;
            if (prop.Property != null)
            {
                // The property's string must be an eMachineDeviceType name or number, otherwise
                // Enum.Parse throws; a null Property leaves IsSummitSolo unchanged.
                if ((eMachineDeviceType)Enum.Parse(typeof(eMachineDeviceType), prop.Property.ToString()) == eMachineDeviceType.SummitSolo)
                    IsSummitSolo = true;
                else
                    IsSummitSolo = false;
            }
        }

        /// <summary>
        /// Display row for one list entry. Only Thumbnail and ClipLength raise PropertyChanged,
        /// since the pump thread fills them in after the row is already shown.
        /// </summary>
        public class ExtDevEventDispItem : System.ComponentModel.INotifyPropertyChanged
        {
            uint itemHandle;
            public uint ItemHandle
            {
                get { return itemHandle; }
                set { itemHandle = value; }
            }

            uint nextItemHandle;
            public uint NextItemHandle
            {
                get { return nextItemHandle; }
                set { nextItemHandle = value; }
            }

            ushort itemStatus;
            public ushort ItemStatus
            {
                get { return itemStatus; }
                set { itemStatus = value; }
            }

            ushort itemSize;
            public ushort ItemSize
            {
                get { return itemSize; }
                set { itemSize = value; }
            }

            uint markInPoint;
            public uint MarkInPoint
            {
                get { return markInPoint; }
                set { markInPoint = value; }
            }

            string clipName;
            public string ClipName
            {
                get { return clipName; }
                set { clipName = value; }
            }

            object thumbnail;
            public object Thumbnail
            {
                get { return thumbnail; }
                set
                {
                    thumbnail = value;
                    OnPropertyChanged("Thumbnail");
                }
            }
            
            string clipLength;
            public string ClipLength
            {
                get { return clipLength; }
                set
                {
                    clipLength = value;
                    OnPropertyChanged("ClipLength");
                }
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string name)
            {
                // Copying the handler first means a handler removed on another thread between the
                // check and the call cannot cause a call on null.
                System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }
        }

        /// <summary>
        /// Fetches the thumbnail and length for url and writes them into the row with itemHandle;
        /// it runs on the pump thread under objLock.
        /// </summary>
        void UpdateThumbnail(string url, uint itemHandle, bool isClipStore)
        {
            object thumbnail = null;
            string strLength = String.Empty;

            GetThumbnailAndLength(url, isClipStore, out thumbnail, out strLength);

            UpdateListDispItem(itemHandle, thumbnail, strLength);

            strLength = null;
        }

        private void GetThumbnailAndLength(string url, bool isClipStore, out object thumbnail, out string strLength)
        {
            thumbnail = null;
            strLength = String.Empty;

            // A url of "" or " " gets no lookup and leaves a null thumbnail and an empty length,
            // which are still written to the row.
            if ((url != "") && (url != " "))
            {
                if (isClipStore)
                {
                    thumbnail = ClipStore.Instance.GetThumbnail(url);
                    strLength = ClipStore.Instance.GetClipLength(url);
                }
                else
                {
                    thumbnail = ClipStoreExtDev.Instance.GetThumbnail(url);
                    strLength = ClipStoreExtDev.Instance.GetClipLength(url);
                }
            }
        }

        /// <summary>
        /// Int32.MinValue means no row has the handle, for example one removed or rebuilt away
        /// after its request was queued; in that case nothing is written.
        /// </summary>
        private void UpdateListDispItem(uint itemHandle, object thumbnail, string strLength)
        {
            try
            {
                int itemHandleIndex = GetIndexFromItemHandle(itemHandle);
                if (itemHandleIndex != Int32.MinValue)
                {
                    itemList[itemHandleIndex].Thumbnail = thumbnail;
                    itemList[itemHandleIndex].ClipLength = strLength;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private int GetIndexFromItemHandle(uint itemHandle)
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                if (itemList[i].ItemHandle == itemHandle)
                    return i;
            }
            return Int32.MinValue;
        }

        /// <summary>
        /// Queues a request only while IsSummitSolo is true and ClipStore is connected, so the
        /// ClipStoreExtDev branch needs both stores connected. It uses itemQueue, which exists only
        /// after the first AddItem.
        /// </summary>
        public void AddThumbnail(string url, uint itemHandle)
        {
            if (this.IsSummitSolo)
            {
                if (ClipStore.Instance.IsConnected)
                {
                    ThreadQueueItem item = default(ThreadQueueItem);
                    item.Url = url;
                    item.ItemHandle = itemHandle;
                    item.IsClipStore = this.IsClipStore;

                    if (IsClipStore)
                    {
                        if (ClipStore.Instance.IsConnected)
                            itemQueue.Add(item);
                    }
                    else
                    {
                        if (ClipStoreExtDev.Instance.IsConnected)
                            itemQueue.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the queue, its wake-up hook, both events and a background thread under objLock;
        /// each call after StopPumpThread replaces all these fields.
        /// </summary>
        void InitializeThreading()
        {
            try
            {
                lock (objLock)
                {
                    itemQueue = new ItemQueue<ThreadQueueItem>();
                    itemQueue.AddItem += new ItemQueue<ThreadQueueItem>.ItemQueueEventHandler(itemQueue_AddItem);

                    resumeEvent = new AutoResetEvent(false);
                    exitEvent = new ManualResetEvent(false);
                    pumpThread = new Thread(new ThreadStart(PumpThread));
                    pumpThread.IsBackground = true;
                    pumpThread.Start();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        private void PumpThread()
        {
            ThreadQueueItem item;
            // The exit event and the queue are captured once, so a later InitializeThreading that
            // replaces the fields does not redirect this thread; it still ends when its own exit
            // event is set.
            ManualResetEvent threadExitEvent = exitEvent;
            ItemQueue<ThreadQueueItem> threadQueue = itemQueue;
            WaitHandle[] waitArray = { threadExitEvent, resumeEvent };

            // Pause between requests, in milliseconds. With the default of 100, the thread handles
            // at most about ten requests per second.
            int pumpTimeOut = Devices.Shared.Support.GetConfig("PumpWait");
            if (pumpTimeOut <= 0)
                pumpTimeOut = 100;

            // Each round first waits pumpTimeOut for the exit event, then handles one request or
            // blocks until exit or a new request.
            while (!threadExitEvent.WaitOne(pumpTimeOut, false))
            {
                if ((threadQueue != null) && (threadQueue.GetFirstItem(out item)))
                    ProcessItem(item);
                else
                    WaitHandle.WaitAny(waitArray);

                if (threadExited)
                {
                    StopPumpThread();
                    pumpThread = null;
                }
            }
        }

        private void itemQueue_AddItem(object sender, EventArgs e)
        {
            resumeEvent.Set();
        }

        /// <summary>
        /// The connection is checked again here because it may have dropped after the request was
        /// queued.
        /// </summary>
        protected void ProcessItem(ThreadQueueItem item)
        {
            try
            {
                lock (objLock)
                {
                    if (item.IsClipStore)
                    {
                        if (ClipStore.Instance.IsConnected)
                            UpdateThumbnail(item.Url, item.ItemHandle, item.IsClipStore);
                    }
                    else
                    {
                        if (ClipStoreExtDev.Instance.IsConnected)
                            UpdateThumbnail(item.Url, item.ItemHandle, item.IsClipStore);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only signals the thread, which leaves its loop at its next wait. Does nothing if no
        /// thread was started; clearing isThreadInit lets the next list's first item start a new
        /// one.
        /// </summary>
        public void StopPumpThread()
        {
            if (isThreadInit)
            {
                exitEvent.Set();
                isThreadInit = false;
            }
        }

        public void Dispose()
        {
            this.StopPumpThread();
            GC.SuppressFinalize(this);
        }
    }
}
