/*
 * Mirrors the engineering-source configuration list from a subscription and sends edits back to
 * it. OnReceivedEngSourceEvent keeps engSourceItemList, the raw items, in step with added,
 * modified and deleted items by handle. Only the download-complete status converts those items
 * into EngSrcItem objects in engProcessList, which ItemList exposes, and then calls OnListReady.
 * Each public Set method takes a copy of a raw item by source ID, changes one or a few fields and
 * sends the whole copy through SetEngSrcItem. The setters leave both local lists alone, so changes
 * appear locally only through later subscription events. DataLock is held while engProcessList is
 * rebuilt.
 */
namespace Devices
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using SharedEnums;
    using Devices.CplList;

    using CplClient;

    using LogNut;

    /// <summary>
    /// Holds two parallel lists: raw EngSourceItem objects from the subscription and EngSrcItem
    /// display objects built from them.
    /// </summary>
    public class ListEngSource : AsynchronousListBase<ListEngSource.EngSrcItem>
    {
        /// <summary>
        /// Returns the converted list, not the raw one. It reflects the raw list as of the last
        /// download-complete status; later Added, Modified or Deleted events change only
        /// engSourceItemList until the next rebuild.
        /// </summary>
        public override IEnumerable<EngSrcItem> ItemList
        {
            get { return engProcessList; }
        }

        /// <summary>
        /// Raw items, kept current by the event handler and read by every Set method through
        /// GetEngSrcItem.
        /// </summary>
        List<EngSourceItem> engSourceItemList = new List<EngSourceItem>();
        /// <summary>
        /// Display items, rebuilt only by ProcessEngSourceItem.
        /// </summary>
        List<EngSrcItem> engProcessList = new List<EngSrcItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ListEngSource"/> class.
        /// </summary>
        public ListEngSource()
            : base(E_LID.EngSourceConfig, CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.IDT_RESOURCES), 1, E_SubscribeFlags.All)
        {
            // listSub comes from the base and already exists, because the base constructor runs
            // before this body.
            listSub.ReceiveEngSourceEvent += new CplClient.CPLListSubscription.ReceiveEngSourceEventHandler(OnReceivedEngSourceEvent);
        }


        /// <summary>
        /// Called when [received eng source event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EngSourceEventArgs"/> instance containing the event data.</param>
        private void OnReceivedEngSourceEvent(object sender, EngSourceEventArgs e)
        {
            try
            {
                // Exceptions from any branch, including Modify on an unknown handle, end in the
                // catch below and are only logged.
                switch (e.Status)
                {
                    case E_ListItemStatusStates.SomeDataPresentAdded: //First Received event will be Cleared
                        // This calls the override below, which empties the raw list but not
                        // engProcessList.
                        Clear();
                        break;

                    case E_ListItemStatusStates.InitialDataDownloadComplete:
                        // This is the only branch that refreshes ItemList and raises ready.
                        ProcessEngSourceItem();
                        break;
                    case E_ListItemStatusStates.Added:
                        Add(e.Item);
                        break;
                    case E_ListItemStatusStates.Modified:
                        Modify(e.Item);
                        break;
                    case E_ListItemStatusStates.Deleted:
                        Delete(e.Item);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Deletes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Delete(CplClient.EngSourceItem item)
        {
            // RemoveAll drops every entry with this handle; a handle that matches nothing is not
            // an error.
            engSourceItemList.RemoveAll(i => i.ItemHandle == item.ItemHandle);
        }

        /// <summary>
        /// Modifies the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Modify(CplClient.EngSourceItem item)
        {
            // FindIndex returns -1 when no entry has this handle. The indexer then throws
            // ArgumentOutOfRangeException, which the event handler catches and logs, so that
            // Modified event changes nothing.
            int index = engSourceItemList.FindIndex(i => i.ItemHandle == item.ItemHandle);
            engSourceItemList[index] = item;
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Add(CplClient.EngSourceItem item)
        {
            // Contains uses EngSourceItem's own equality, not the handle match that Modify and
            // Delete use, so an item with a known handle can still be appended.
            if (!engSourceItemList.Contains(item))
            {
                engSourceItemList.Add(item);
            }
        }

        /// <summary>
        /// Empties the raw list, finishing under DataLock. engProcessList keeps its old entries, so
        /// ItemList still returns them until ProcessEngSourceItem runs.
        /// </summary>
        protected override void Clear()
        {
            engSourceItemList.Clear();
            using (DataLock.AcquireLock())
            {
                engSourceItemList.Clear();
            }
        }

        /// <summary>
        /// Sets the eng source item.
        /// </summary>
        /// <param name="itm">The itm.</param>
        private void SetEngSrcItem(EngSourceItem itm)
        {
            try
            {
                // Every item sent from here carries ItemStatus 2, overwriting the status that
                // GetEngSrcItem copied.
                itm.ItemStatus = 2;
                // DID, LID and ListNumber are this subscription's own values from the base.
                // Failures are logged only, so the calling setter gets no signal.
                listSub.SetEngSourceItem(DID, LID, ListNumber, itm);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Gets the eng source item.
        /// </summary>
        /// <param name="engSrcID">The eng source ID.</param>
        /// <returns></returns>
        private EngSourceItem GetEngSrcItem(int engSrcID)
        {
            // A linear scan that returns the first item with a matching EngSourceID.
            foreach (var item in engSourceItemList)
            {
                if (item.EngSourceID == engSrcID)
                {
                    // A fresh object is returned, so a setter's edits never touch the cached raw
                    // item. Any field left out of this initializer holds whatever a new
                    // EngSourceItem holds when it is sent.
                    return new EngSourceItem()
                    {
                        EngSourceID = item.EngSourceID,
                        CameraID = item.CameraID,
                        CameraSrcName = item.CameraSrcName,
                        DeviceType = item.DeviceType,
                        EngSourceName = item.EngSourceName,
                        KeyClipHi = item.KeyClipHi,
                        KeyClipLo = item.KeyClipLo,
                        KeyShaped = item.KeyShaped,
                        KeyType = item.KeyType,
                        ProfileID = item.ProfileID,
                        RouterSrcName = item.RouterSrcName,
                        SourceInputType = item.SourceInputType,
                        VideoXpt = item.VideoXpt,
                        KeyXpt = item.KeyXpt,
                        VideoXptR = item.VideoXptR,
                        KeyXptR = item.KeyXptR,
                        KeyTiming = item.KeyTiming,
                        ItemHandle = item.ItemHandle,
                        ItemSize = item.ItemSize,
                        ItemStatus = item.ItemStatus,
                        NewDataHandle = item.NewDataHandle,
                        Source4k = item.Source4k
                    };
                }
            }
            // With no match the result is null, and every setter then returns without sending
            // anything.
            return null;
        }

        /// <summary>
        /// Processes the eng source item.
        /// </summary>
        private void ProcessEngSourceItem()
        {
            try
            {
                // The lock covers both the clear and the refill, so no one holding DataLock sees a
                // half-built list.
                using (DataLock.AcquireLock())
                {
                    engProcessList.Clear();

                    foreach (var item in engSourceItemList)
                    {
                        EngSrcItem val = new EngSrcItem();

                        // The handle, size, status and data-handle bookkeeping is copied as it
                        // stands.
                        val.ItemHandle = item.ItemHandle;
                        val.ItemSize = item.ItemSize;
                        val.ItemStatus = item.ItemStatus;
                        val.NewDataHandle = item.NewDataHandle;

                        val.EngSourceID = item.EngSourceID;
                        val.CameraSourceName = item.CameraSrcName;
                        // Convert.ToBoolean turns the raw status flags into bools.
                        val.IsCameraConnected = Convert.ToBoolean(item.CameraStatus);
                        val.EngSourceName = item.EngSourceName;
                        val.ExtDeviceConnected = Convert.ToBoolean(item.ExtDeviceConnected);
                        val.FixedLinearClipHi = item.KeyClipHi;
                        val.FixedLinearClipLo = item.KeyClipLo;
                        val.IsConfigurable = Convert.ToBoolean(item.IsConfigurable);
                        val.IsOnAir = Convert.ToBoolean(item.IsOnAir);
                        val.CameraID = item.CameraID;
                        // Several fields change name here: DeviceType becomes MachineControl,
                        // KeyXpt becomes SourceKeyInput, VideoXpt becomes VideoInput, and the clip
                        // levels become FixedLinearClipHi and FixedLinearClipLo.
                        val.MachineControl = item.DeviceType;
                        val.ProfileID = item.ProfileID;
                        val.RouterSourceName = item.RouterSrcName;
                        // SetKeyShaped writes KeyShaped as a byte, so 1 reads back as true and 0
                        // as false.
                        val.Shaped = Convert.ToBoolean(item.KeyShaped);
                        val.SourceInputType = item.SourceInputType;
                        val.SourceKeyInput = item.KeyXpt;
                        val.SourceKeyInputRight = item.KeyXptR;
                        val.SourceKeyTiming = item.KeyTiming;
                        val.SourceKeyType = item.KeyType;
                        val.VideoInput = item.VideoXpt;
                        val.VideoInputRight = item.VideoXptR;
                        // Source4k is also written as a byte by SetSetSource4k; any nonzero byte
                        // gives true.
                        val.IsSource4k = Convert.ToBoolean(item.Source4k);

                        engProcessList.Add(val);
                    }

                }

                // Called after the lock is released, so handlers of the ready notification do not
                // run while DataLock is held.
                OnListReady();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the cameraID of an source. Source must be an camera
        /// </summary>
        /// <param name="cameraID">New camera Id</param>
        /// <param name="engSrcID">The engineering source that is being changed.</param>
        public void SetCameraID(ushort cameraID, int engSrcID)
        {
            // Every setter follows the same pattern: copy by ID, change the field, send the copy.
            // An unknown ID is ignored silently.
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.CameraID = cameraID;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the device type.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetDeviceType(ushort deviceType, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                // DeviceType is the field that ProcessEngSourceItem shows as MachineControl.
                item.DeviceType = deviceType;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the engineering source name.
        /// </summary>
        /// <param name="engSrcName">New Name of the source.</param>
        /// <param name="engSrcID">The engineering source that is being changed.</param>
        public void SetEngSrcName(string engSrcName, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.EngSourceName = engSrcName;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the key clip hi.
        /// </summary>
        /// <param name="clipHiValue">The clip hi value.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetKeyClipHi(float clipHiValue, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.KeyClipHi = clipHiValue;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the key clip lo.
        /// </summary>
        /// <param name="clipLoValue">The clip lo value.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetKeyClipLo(float clipLoValue, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.KeyClipLo = clipLoValue;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the key clip high lo.
        /// </summary>
        /// <param name="clipHiValue">The clip hi value.</param>
        /// <param name="clipLoValue">The clip lo value.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetKeyClipHighLo(float clipHiValue, float clipLoValue, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                // Both levels go out in one SetEngSrcItem call instead of two separate sends.
                item.KeyClipHi = clipHiValue;
                item.KeyClipLo = clipLoValue;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the key shaped.
        /// </summary>
        /// <param name="isKeyShaped">if set to <c>true</c> [is key shaped].</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetKeyShaped(bool isKeyShaped, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                // Convert.ToByte maps true to 1 and false to 0.
                item.KeyShaped = Convert.ToByte(isKeyShaped);
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets whether the source is 4k.
        /// </summary>
        /// <param name="is4k">
        /// if set to <c>true</c> [is source 4k].
        /// </param>
        /// <param name="engSrcID">
        /// The eng source ID.
        /// </param>
        public void SetSetSource4k(bool is4k, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            // This is the same null guard as the other setters, written as an early return.
            if (item == null)
            {
                return;
            }

            item.Source4k = Convert.ToByte(is4k);
            SetEngSrcItem(item);
        }

        /// <summary>
        /// Sets the key type.
        /// </summary>
        /// <param name="keyType">Type of the key.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetKeyType(ushort keyType, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.KeyType = keyType;
                SetEngSrcItem(item);
            }

        }

        /// <summary>
        /// Sets the key XPT.
        /// </summary>
        /// <param name="vData">The v data.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetKeyXpt(ushort vData, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.KeyXpt = vData;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the profile ID
        /// </summary>
        /// <param name="profileID">The new profile ID.</param>
        /// <param name="engSrcID">The engineering source to change</param>
        public void SetProfileID(ushort profileID, int engSrcID)
        {
            var item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.ProfileID = profileID;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the name of the router source.
        /// </summary>
        /// <param name="routerSrcName">Name of the router source.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetRouterSrcName(string routerSrcName, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.RouterSrcName = routerSrcName;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the type of the source input.
        /// </summary>
        /// <param name="srcInputType">Type of the source input.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetSourceInputType(ushort srcInputType, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                // Changing the input type also blanks the router source name in the same send.
                item.RouterSrcName = string.Empty;
                item.SourceInputType = srcInputType;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Sets the external device properties of an engineering source.
        /// </summary>
        /// <param name="deviceType">The device type.</param>
        /// <param name="profileID">The profile ID.</param>
        /// <param name="engSrcName">The new name of the source; left unchanged when empty.</param>
        /// <param name="engSrcID">The ID of the engineering resource.</param>
        public void SetExternalDeviceProperties(ushort deviceType, ushort profileID, string engSrcName, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.DeviceType = deviceType;
                item.ProfileID = profileID;

                // A null or empty name leaves the current name as it is, while the device type and
                // profile are still written.
                if (!string.IsNullOrEmpty(engSrcName))
                {
                    item.EngSourceName = engSrcName;
                }

                SetEngSrcItem(item);
            }

        }
        /// <summary>
        /// Sets the video XPT.
        /// </summary>
        /// <param name="videoInput">The video in.</param>
        /// <param name="engSrcID">The eng source ID.</param>
        public void SetVideoXpt(ushort videoInput, int engSrcID)
        {
            EngSourceItem item = GetEngSrcItem(engSrcID);
            if (item != null)
            {
                item.VideoXpt = videoInput;
                SetEngSrcItem(item);
            }
        }

        /// <summary>
        /// Gets the eng source item.
        /// </summary>
        /// <param name="EngID">The eng ID.</param>
        /// <returns></returns>
        public EngSrcItem GetEngSource(int EngID)
        {
            // Searches the display list, not the raw one, and returns the live EngSrcItem rather
            // than a copy, or null if the ID is absent. Results can therefore lag behind raw
            // changes made since the last rebuild.
            foreach (var item in ItemList)
            {
                if (item.EngSourceID == EngID)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// A bindable view of one engineering source. Most setters raise PropertyChanged with the
        /// property's own name.
        /// </summary>
        public sealed class EngSrcItem : INotifyPropertyChanged
        {
            /// <summary>
            /// These four bookkeeping fields back properties that raise no change notification.
            /// </summary>
            long itemHandle;
            long nextItemHandle;
            int itemStatus;
            int itemSize;

            int engSourceID;
            bool isConfigurable;
            ushort videoInput;
            ushort videoInputRight;
            ushort sourceKeyInput;
            ushort sourceKeyInputRight;
            ushort sourceKeyType;
            ushort sourceKeyTiming;
            bool shaped;
            float fixedLinearClipHi;
            float fixedLinearClipLo;
            ushort sourceInputType;
            ushort machineControl;
            ushort profileID;
            bool extDeviceConnected;
            bool isCameraConnected;
            ushort cameraID;
            bool isOnAir;

            string engSourceName;
            string routerSourceName;
            string cameraSourceName;
            private bool _isSource4k;
            /// <summary>
            /// Defaults to "1080p"; ProcessEngSourceItem never sets it.
            /// </summary>
            private string _sourceUHD = "1080p";

            public long ItemHandle
            {
                get { return itemHandle; }
                set { itemHandle = value; }
            }

            /// <summary>
            /// NewDataHandle is backed by the field named nextItemHandle.
            /// </summary>
            public long NewDataHandle
            {
                get { return nextItemHandle; }
                set { nextItemHandle = value; }
            }

            public int ItemStatus
            {
                get { return itemStatus; }
                set { itemStatus = value; }
            }

            public int ItemSize
            {
                get { return itemSize; }
                set { itemSize = value; }
            }


            public int EngSourceID
            {
                get { return engSourceID; }
                // The notification fires on every assignment, even when the value is unchanged;
                // the same holds for the other setters down to CameraSourceName.
                set
                {
                    engSourceID = value;
                    OnPropertyChanged("EngSourceID");
                }
            }

            public bool IsConfigurable
            {
                get { return isConfigurable; }
                set
                {
                    isConfigurable = value;
                    OnPropertyChanged("IsConfigurable");
                }
            }

            public ushort VideoInput
            {
                get { return videoInput; }
                set
                {
                    videoInput = value;
                    OnPropertyChanged("VideoInput");
                }
            }

            public ushort VideoInputRight
            {
                get { return videoInputRight; }
                set
                {
                    videoInputRight = value;
                    OnPropertyChanged("VideoInputRight");
                }
            }

            public ushort SourceKeyInput
            {
                get { return sourceKeyInput; }
                set
                {
                    sourceKeyInput = value;
                    OnPropertyChanged("SourceKeyInput");
                }
            }

            public ushort SourceKeyInputRight
            {
                get { return sourceKeyInputRight; }
                set
                {
                    sourceKeyInputRight = value;
                    OnPropertyChanged("SourceKeyInputRight");
                }
            }

            public ushort SourceKeyType
            {
                get { return sourceKeyType; }
                set
                {
                    sourceKeyType = value;
                    OnPropertyChanged("SourceKeyType");
                }
            }

            public ushort SourceKeyTiming
            {
                get { return sourceKeyTiming; }
                set
                {
                    sourceKeyTiming = value;
                    OnPropertyChanged("SourceKeyTiming");
                }
            }

            public bool Shaped
            {
                get { return shaped; }
                set
                {
                    shaped = value;
                    OnPropertyChanged("Shaped");
                }
            }

            public float FixedLinearClipHi
            {
                get { return fixedLinearClipHi; }
                set
                {
                    fixedLinearClipHi = value;
                    OnPropertyChanged("FixedLinearClipHi");
                }
            }

            public float FixedLinearClipLo
            {
                get { return fixedLinearClipLo; }
                set
                {
                    fixedLinearClipLo = value;
                    OnPropertyChanged("FixedLinearClipLo");
                }
            }

            public ushort SourceInputType
            {
                get { return sourceInputType; }
                set
                {
                    sourceInputType = value;
                    OnPropertyChanged("SourceInputType");
                }
            }

            public ushort MachineControl
            {
                get { return machineControl; }
                set
                {
                    machineControl = value;
                    OnPropertyChanged("MachineControl");
                }
            }

            public ushort ProfileID
            {
                get { return profileID; }
                set
                {
                    profileID = value;
                    OnPropertyChanged("ProfileID");
                }
            }

            public bool ExtDeviceConnected
            {
                get { return extDeviceConnected; }
                set
                {
                    extDeviceConnected = value;
                    OnPropertyChanged("ExtDeviceConnected");
                }
            }

            public bool IsCameraConnected
            {
                get { return isCameraConnected; }
                set
                {
                    isCameraConnected = value;
                    OnPropertyChanged("IsCameraConnected");
                }
            }

            public ushort CameraID
            {
                get { return cameraID; }
                set
                {
                    cameraID = value;
                    OnPropertyChanged("CameraID");
                }
            }

            public bool IsOnAir
            {
                get { return isOnAir; }
                set
                {
                    isOnAir = value;
                    OnPropertyChanged("IsOnAir");
                }
            }

            public string EngSourceName
            {
                get { return engSourceName; }
                set
                {
                    engSourceName = value;
                    OnPropertyChanged("EngSourceName");
                }
            }

            public string RouterSourceName
            {
                get { return routerSourceName; }
                set
                {
                    routerSourceName = value;
                    OnPropertyChanged("RouterSourceName");
                }
            }

            public string CameraSourceName
            {
                get { return cameraSourceName; }
                set
                {
                    cameraSourceName = value;
                    OnPropertyChanged("CameraSourceName");
                }
            }

            public bool IsSource4k
            {
                get { return _isSource4k; }
                set
                {
                    // Unlike the setters above, this one raises PropertyChanged only when the
                    // value actually changes.
                    if (_isSource4k == value)
                    {
                        return;
                    }

                    _isSource4k = value;
                    OnPropertyChanged("IsSource4k");
                }
            }

            public string SourceUHD
            {
                get { return _sourceUHD; }
                set
                {
                    // String == compares values, so assigning an equal string raises nothing.
                    if (_sourceUHD == value)
                    {
                        return;
                    }

                    _sourceUHD = value;
                    OnPropertyChanged("SourceUHD");
                }
            }

            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                // With no subscribers PropertyChanged is null, and the check skips the call.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
        }
    }
}
