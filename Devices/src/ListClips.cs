using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using CplClient;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Clip names of one external device: the device's generic names list number 1. ItemList
    /// holds the list items as they arrive; Clips holds one display item per clip, in the same
    /// order, for the thumbnail views. Thumbnails and clip lengths are fetched on a pump thread,
    /// as ListExtDevEvent does for its events, so the list handler never waits for the store.
    /// </summary>
    public class ListClips : ListGeneralItem
    {
        private readonly ObservableCollection<ListDispItem> clips = new ObservableCollection<ListDispItem>();

        /// <summary>
        /// External device IDs 29 to 32 are served by ClipStore; every other ID by ClipStoreExtDev.
        /// </summary>
        private readonly bool isClipStore;

        private bool isThreadInit;
        private ItemQueue<ThreadQueueItem> itemQueue;
        private Thread pumpThread;
        private AutoResetEvent resumeEvent;
        private ManualResetEvent exitEvent;

        public ListClips(E_DID did, E_SubscribeFlags flag)
            : base(E_LID.kLIDNames, did, 1, flag)
        {
            int extNum = CPLHelper.GetExtDevID(did);
            isClipStore = (extNum >= 29) && (extNum <= 32);

            ItemAdded += OnItemAdded;
            ItemChanged += OnItemChanged;
            ItemRemoved += OnItemRemoved;
            ItemsCleared += OnItemsCleared;
        }

        public ObservableCollection<ListDispItem> Clips
        {
            get { return clips; }
        }

        private void OnItemAdded(ListItem item)
        {
            ListDispItem clip = new ListDispItem(item);
            clips.Add(clip);
            AddThumbnail(clip);
        }

        private void OnItemChanged(ListItem item)
        {
            for (int i = 0; i < clips.Count; i++)
            {
                if (clips[i].ItemHandle == item.ItemHandle)
                {
                    clips[i] = new ListDispItem(item);
                    AddThumbnail(clips[i]);
                }
            }
        }

        private void OnItemRemoved(ListItem item)
        {
            for (int i = clips.Count - 1; i >= 0; i--)
            {
                if (clips[i].ItemHandle == item.ItemHandle)
                {
                    clips.RemoveAt(i);
                }
            }
        }

        private void OnItemsCleared()
        {
            clips.Clear();
            // Requests for the old handles are dropped with the list.
            if (isThreadInit)
                itemQueue.Clear();
        }

        /// <summary>
        /// Queues a thumbnail request while the store that serves this device is connected. The
        /// pump thread is started on the first request.
        /// </summary>
        private void AddThumbnail(ListDispItem clip)
        {
            if (string.IsNullOrWhiteSpace(clip.ClipName))
                return;

            bool connected = isClipStore ? ClipStore.Instance.IsConnected : ClipStoreExtDev.Instance.IsConnected;
            if (!connected)
                return;

            if (!isThreadInit)
            {
                isThreadInit = true;
                InitializeThreading();
            }

            ThreadQueueItem request = default(ThreadQueueItem);
            request.Url = clip.ClipName;
            request.ItemHandle = clip.ItemHandle;
            request.IsClipStore = isClipStore;
            itemQueue.Add(request);
        }

        private void InitializeThreading()
        {
            itemQueue = new ItemQueue<ThreadQueueItem>();
            itemQueue.AddItem += (sender, e) => resumeEvent.Set();

            resumeEvent = new AutoResetEvent(false);
            exitEvent = new ManualResetEvent(false);
            pumpThread = new Thread(PumpThread);
            pumpThread.IsBackground = true;
            pumpThread.Start();
        }

        /// <summary>
        /// Takes requests until exitEvent is set; with nothing queued it waits for an add or an
        /// exit.
        /// </summary>
        private void PumpThread()
        {
            ManualResetEvent exit = exitEvent;
            ItemQueue<ThreadQueueItem> queue = itemQueue;
            WaitHandle[] waitArray = { exit, resumeEvent };
            ThreadQueueItem request;

            while (!exit.WaitOne(0, false))
            {
                if (queue.GetFirstItem(out request))
                    FetchThumbnail(request);
                else
                    WaitHandle.WaitAny(waitArray);
            }
        }

        private void FetchThumbnail(ThreadQueueItem request)
        {
            try
            {
                object thumbnail;
                string length;
                if (request.IsClipStore)
                {
                    if (!ClipStore.Instance.IsConnected)
                        return;
                    thumbnail = ClipStore.Instance.GetThumbnail(request.Url);
                    length = ClipStore.Instance.GetClipLength(request.Url);
                }
                else
                {
                    if (!ClipStoreExtDev.Instance.IsConnected)
                        return;
                    thumbnail = ClipStoreExtDev.Instance.GetThumbnail(request.Url);
                    length = ClipStoreExtDev.Instance.GetClipLength(request.Url);
                }

                // The row is found again by handle: the list may have changed since the request
                // was queued, and a row removed meanwhile gets nothing.
                foreach (ListDispItem clip in clips.ToArray())
                {
                    if (clip.ItemHandle == request.ItemHandle)
                    {
                        clip.Thumbnail = thumbnail;
                        clip.ClipLength = length;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Signals the pump thread without joining it; the next request starts another.
        /// </summary>
        public void StopPumpThread()
        {
            if (isThreadInit)
            {
                exitEvent.Set();
                isThreadInit = false;
            }
        }

        /// <summary>
        /// One clip as the views show it. Thumbnail and ClipLength arrive later from the pump
        /// thread and raise change notices.
        /// </summary>
        public class ListDispItem : System.ComponentModel.INotifyPropertyChanged
        {
            private object thumbnail;
            private string clipLength;

            public ListDispItem(ListItem item)
            {
                ItemHandle = item.ItemHandle;
                ClipName = item.Value;
            }

            public uint ItemHandle { get; private set; }

            public string ClipName { get; private set; }

            public object Thumbnail
            {
                get { return thumbnail; }
                set
                {
                    thumbnail = value;
                    OnPropertyChanged("Thumbnail");
                }
            }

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
                System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
