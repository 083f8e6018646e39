/*
 * Mirrors one CPL still or clip metadata list on the client. Status events from the CPL
 * subscription update a raw list of ImageMetaItem records, and each ready event rebuilds the
 * observable ImageDispItem list from it before raising item-level events. Between ready events,
 * OnReceiveImageMetaEvent collects a batch: Clear starts a fresh raw list, while Added, Changed
 * and Remove edit it and remember what was affected. ReadyEvent then reports added, changed,
 * cleared, removed and re-identified images and resets the batch state. Edits from the application
 * go the other way: the public Add, Modify and Remove methods build or mutate an ImageMetaItem and
 * send it with SetImageMetadata, and the display list is rebuilt only on ready events.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Devices.CplParameters;
using System.Collections;
using SharedEnums;
using CplClient;
using LogNut;
using Devices.CplList;

namespace Devices
{
    /// <summary>
    /// Observable object that ties into CPL events for a still or saved clip lists.
    ///
    /// Basically, as the underlying CPL list object is being manipulated
    /// this object is raising events that the UI can react to.
    /// </summary>
    /// 

    public class ListImageMetaData : ObservableListBase<ListImageMetaData.ImageDispItem>
    {
        #region Subclasses

        /// <summary>
        /// Display copy of one image's metadata, used as the observable list's item type.
        /// ProcessImageMetaDataItem creates a new instance per record on every rebuild, so
        /// instances held from an earlier rebuild keep their old values.
        /// </summary>
        public class ImageDispItem : IHasImageID, ICloneable, INotifyPropertyChanged
        {
            public int ClipLength
            {
                get 
                { 
                    return clipLength; 
                }
                set 
                {
                    clipLength = value;
                }
            }

            public int VideoLength
            {
                get 
                { 
                    return videoLength; 
                }
                set 
                {
                    videoLength = value;
                }
            }

            public int KeyLength
            {
                get 
                { 
                    return keyLength; 
                }
                set 
                {
                    keyLength = value;
                }
            }

            public int AudioLength
            {
                get 
                { 
                    return audioLength; 
                }
                set 
                {
                    audioLength = value;
                }
            }

            public byte State
            {
                get 
                { 
                    return state; 
                }
                set 
                {
                    state = value;
                }
            }

            public byte FenceSize
            {
                get 
                { 
                    return fenceSize; 
                }
                set 
                {
                    fenceSize = value;
                }
            }

            public byte FreezeMode
            {
                get 
                { 
                    return freezeMode; 
                }
                set 
                {
                    freezeMode = value;
                }
            }

            public uint ImageID
            {
                get 
                { 
                    return imageID; 
                }
                set 
                {
                    imageID = value;
                }
            }

            public ushort ImageLineRate
            {
                get
                {
                    return imageLineRate;
                }
                set
                {
                    imageLineRate = value;
                }
            }

            public ushort ImageFrameRate
            {
                get
                {
                    return imageFrameRate;
                }
                set
                {
                    imageFrameRate = value;
                }
            }

            public string ImageName
            {
                get 
                { 
                    return imageName; 
                }
                set 
                {
                    imageName = value;
                }
            }

            public ushort ImageComponents
            {
                get 
                { 
                    return imageComponents; 
                }
                set 
                {
                    imageComponents = value;
                }
            }

            public uint ItemHandle
            {
                get 
                { 
                    return itemHandle; 
                }
                set 
                {
                    itemHandle = value;
                }
            }

            public ushort ItemSize
            {
                get 
                { 
                    return itemSize; 
                }
                set 
                {
                    itemSize = value;
                }
            }

            public ushort ItemStatus
            {
                get 
                { 
                    return itemStatus; 
                }
                set 
                {
                    itemStatus = value;
                }
            }

            public byte KeyShaped
            {
                get 
                { 
                    return keyShaped; 
                }
                set 
                {
                    keyShaped = value;
                }
            }

            public int LoopCount
            {
                get 
                { 
                    return loopCount; 
                }
                set 
                {
                    loopCount = value;
                }
            }

            public int LoopFrom
            {
                get 
                { 
                    return loopFrom; 
                }
                set 
                {
                    loopFrom = value;
                }
            }

            public int LoopTo
            {
                get 
                { 
                    return loopTo; 
                }
                set 
                {
                    loopTo = value;
                }
            }

            public int MarkIn
            {
                get 
                { 
                    return markIn; 
                }
                set 
                {
                    markIn = value;
                }
            }

            public int MarkOut
            {
                get 
                { 
                    return markOut; 
                }
                set 
                {
                    markOut = value;
                }
            }

            public int MarkThumb
            {
                get 
                { 
                    return markThumb; 
                }
                set 
                {
                    markThumb = value;
                }
            }

            public uint NextItemHandle
            {
                get 
                { 
                    return nextItemHandle; 
                }
                set 
                {
                    nextItemHandle = value;
                }
            }

            public int KeyOffset
            {
                get 
                {
                    return keyOffset; 
                }
                set 
                {
                    keyOffset = value;
                }
            }

            public int AudioOffset
            {
                get 
                {
                    return audioOffset; 
                }
                set 
                {
                    audioOffset = value;
                }
            }

            public string ThumbnailUrl
            {
                get
                {
                    return thumbnailUrl;
                }
                set
                {
                    thumbnailUrl = value;
                    // This is the only setter in the class that raises PropertyChanged, and it
                    // fires on every assignment, whether or not the value changed.
                    this.OnPropertyChanged("ThumbnailUrl");
                }
            }

            public bool HasContent
            {
                get
                {
                    return this.hasContent;
                }
                set
                {
                    this.hasContent = value;
                }
            }

            /// <summary>
            /// Set by ProcessImageMetaDataItem to flag images whose thumbnail should be refreshed
            /// after a rebuild; false for all others.
            /// </summary>
            public bool IsThumbnailUpdated
            {
                get
                {
                    return this.isThumbnailUpdated;
                }
                set
                {
                    this.isThumbnailUpdated = value;
                }
            }

            #region Fields

            private int clipLength;
            private int videoLength;
            private int keyLength;
            private int audioLength;
            private byte state;
            private byte fenceSize;

            private byte freezeMode;
            private uint imageID;
            private ushort imageLineRate;
            private ushort imageFrameRate;
            private string imageName;
            private ushort imageComponents;
            private uint itemHandle;
            private ushort itemSize;
            private ushort itemStatus;
            private byte keyShaped;
            private int loopCount;
            private int loopFrom;
            private int loopTo;
            private int markIn;
            private int markOut;
            private int markThumb;
            private uint nextItemHandle;
            private int keyOffset;
            private int audioOffset;
            private string thumbnailUrl;
            private bool hasContent;
            private bool isThumbnailUpdated;

            #endregion

            #region Methods

            /// <summary>
            /// Copies every property through its setter into a new instance; strings are shared
            /// references, which is harmless because they are immutable. Setting ThumbnailUrl
            /// raises the copy's PropertyChanged, but the copy has no subscribers yet, and none of
            /// the original's handlers are carried over.
            /// </summary>
            public object Clone()
            {
                ImageDispItem disp = new ImageDispItem();

                disp.AudioOffset = this.AudioOffset;
                disp.ClipLength = this.ClipLength;
                disp.VideoLength = this.VideoLength;
                disp.KeyLength = this.KeyLength;
                disp.AudioLength = this.AudioLength;
                disp.State = this.State;
                disp.FenceSize = this.FenceSize;
                disp.FreezeMode = this.FreezeMode;
                disp.HasContent = this.HasContent;
                disp.ImageComponents = this.ImageComponents;
                disp.ImageID = this.ImageID;
                disp.ImageLineRate = this.ImageLineRate;
                disp.ImageFrameRate = this.ImageFrameRate;
                disp.ImageName = this.ImageName;
                disp.ItemHandle = this.ItemHandle;
                disp.ItemSize = this.ItemSize;
                disp.ItemStatus = this.ItemStatus;
                disp.KeyOffset = this.KeyOffset;
                disp.KeyShaped = this.KeyShaped;
                disp.LoopCount = this.LoopCount;
                disp.LoopFrom = this.LoopFrom;
                disp.LoopTo = this.LoopTo;
                disp.MarkIn = this.MarkIn;
                disp.MarkOut = this.MarkOut;
                disp.MarkThumb = this.MarkThumb;
                disp.NextItemHandle = this.NextItemHandle;
                disp.ThumbnailUrl = this.ThumbnailUrl;
                disp.IsThumbnailUpdated = this.IsThumbnailUpdated;

                return disp;
            }

            #endregion 


            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The event is read into a local before the null check, so a handler removed on
            /// another thread between the check and the call cannot cause a null invocation.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }

            #endregion 

        }

        #endregion

        #region event Delegates

        public delegate void ItemsClearedHandler(); 
        public delegate void ItemChangedHandler(ImageDispItem oldItem, ImageDispItem newItem);
        public delegate void ItemsRemovedHandler(IList<ImageDispItem> items); 
        /// <summary>
        /// Unlike the other handlers, this one receives the raw CPL ImageMetaItem rather than a
        /// display item.
        /// </summary>
        public delegate void ItemAddedCompleteHandler(ImageMetaItem item);
        public delegate void ImageIDsChangedHandler(IList<ImageDispItem> items); 

        /// <summary>
        /// All five are raised from the ReadyEvent branch of OnReceiveImageMetaEvent, after
        /// OnListReady, in the order added, changed, cleared, removed, IDs changed.
        /// </summary>
        public event ItemAddedCompleteHandler ItemAddedComplete;
        public event ItemChangedHandler ItemChanged;
        public event ImageIDsChangedHandler ImageIDsChanged;
        public event ItemsRemovedHandler ItemsRemoved; 
        public event ItemsClearedHandler ItemsCleared;

        #endregion

        #region Constructors

        /// <summary>
        /// Hooks the CPL image events and the base ListReady event, whose handler rebuilds the
        /// display list.
        /// </summary>
        public ListImageMetaData(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            this.listSub.ReceiveImageMetaEvent += new CPLListSubscription.ReceiveImageMetaEventHandler(OnReceiveImageMetaEvent);
            this.ListReady += new EventHandler(OnImageMetaDataListReady);
        }

        /// <summary>
        /// This constructor MUST be used for CPL lists that require subscription to select List instance by DID and CPLVersion (e.g. EE CPL)
        /// </summary>
        /// <param name="lid">
        /// List ID of CPL list
        /// </param>
        /// <param name="did">
        /// Destination ID Base
        /// </param>
        /// <param name="listnumber">
        /// Set to zero if this attribute needs to floating among different suite.
        /// In this case, this Image Metadata list will find out which CPL version supports this lid-did list to search true listnumber
        /// Otherwise set to a specific listnumber, this constructor will override CPLVersion with this listnumber.
        /// </param>
        /// <param name="flag">
        /// E_SubscribeFlags
        /// </param>
        public ListImageMetaData(E_LID lid, E_DID did, ushort listnumber, E_SubscribeFlags flag)
            : base(lid, did, listnumber, flag)
        {
            // The cast result is used without a null check, so the frame's WhatSuiteAmI must be a
            // DeviceProperty for this constructor to complete.
            DeviceProperty whatSuiteAmI = Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty;

            // this will find out if the suite has changed and it need to RESUBSCRIBE this list.
            whatSuiteAmI.PropertyChanged += this.OnWhatSuiteAmIChanged;
            this.listSub.ReceiveImageMetaEvent += new CPLListSubscription.ReceiveImageMetaEventHandler(OnReceiveImageMetaEvent);
            this.ListReady += new EventHandler(OnImageMetaDataListReady);
        }

        #endregion 


        #region Event Handlers

        /// <summary>
        /// Exceptions from the rebuild are logged rather than propagated, so a failure leaves
        /// itemList holding only the display items built before the failure.
        /// </summary>
        private void OnImageMetaDataListReady(object sender, EventArgs e)
        {
            try
            {
                this.ProcessImageMetaDataItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// Batch state collected between ready events. addedItem and newChangedMetaItem keep only
        /// the latest Added and Changed record, so with two Added events before one ReadyEvent,
        /// only the second is reported through ItemAddedComplete.
        /// </summary>
        private ImageMetaItem addedItem = null;
        private ImageMetaItem newChangedMetaItem = null;
        private ListImageMetaData.ImageDispItem oldChangedItem = null;
        private ListImageMetaData.ImageDispItem removedItem = null;
        /// <summary>
        /// Removed display items accumulate for the whole batch and are passed to ItemsRemoved as
        /// this very list, which is cleared right after the event. Handlers that keep the items
        /// must copy them.
        /// </summary>
        private IList<ListImageMetaData.ImageDispItem> removedItems
            = new List<ListImageMetaData.ImageDispItem>();
        /// <summary>
        /// newChangedMetaItems and oldChangedItems are filled together in the Changed case, so
        /// entry i of one is the new record and entry i of the other is the display item it
        /// replaced; GetIDChangedImages relies on this pairing.
        /// </summary>
        private IList<ImageMetaItem> newChangedMetaItems 
            = new List<ImageMetaItem>();
        private IList<ListImageMetaData.ImageDispItem> oldChangedItems
            = new List<ListImageMetaData.ImageDispItem>();
        /// <summary>
        /// Raw records as last reported by the CPL subscription; null until the first Clear status
        /// creates it.
        /// </summary>
        private List<ImageMetaItem> imageMetaDataList;
        /// <summary>
        /// Receives the records present when a Clear arrives and is emptied at the end of the next
        /// ReadyEvent.
        /// </summary>
        private List<ImageMetaItem> oldImageMetaDataList = new List<ImageMetaItem>();
        private bool isItemsCleared;
        /// <summary>
        /// Set by UpdateThumbnail only for the duration of its OnListReady call and reset to 0
        /// afterwards.
        /// </summary>
        private uint thumbnailToUpdateID;
        
        private void OnReceiveImageMetaEvent(object sender, ImageMetaItemEventArgs e)
        {
            try
            {
                E_ListItemStatusStates status = e.Status;
                switch (status)
                {
                    case E_ListItemStatusStates.Clear: // list is cleared
                        // The old records are copied into oldImageMetaDataList before the clear so
                        // they survive it. The null check covers the very first Clear, when there
                        // is no list to save and isItemsCleared stays false.
                        if (this.imageMetaDataList != null)
                        {
                            this.isItemsCleared = true;
                            this.oldImageMetaDataList.AddRange(this.imageMetaDataList);
                            this.imageMetaDataList.Clear();                            
                        }
                        // Only this case creates the list. Added, Changed and Remove dereference
                        // imageMetaDataList, so they depend on a Clear having arrived first;
                        // otherwise they throw and the catch below logs it.
                        this.imageMetaDataList = new List<ImageMetaItem>();
                        break;

                    case E_ListItemStatusStates.ReadyEvent: // Done             
                        // Called before the events below, so any rebuild it triggers through the
                        // ListReady handler sees this batch. GetImageOverwrittenID still finds the
                        // batch's changes because they are cleared only at the end of this case.
                        this.OnListReady();

                        // Back to application layer, if the application if subscribe the event,
                        // fire the event
                        if (this.addedItem != null)
                        {
                            if (ItemAddedComplete != null)
                            {
                                ItemAddedComplete(this.addedItem);
                            }
                            this.addedItem = null;
                        }

                        if (this.newChangedMetaItem != null)
                        {
                            if (ItemChanged != null)
                            {
                                // oldChangedItem was captured from itemList before the rebuild,
                                // while this lookup reads the rebuilt list, so the handler gets
                                // the display item from before and after the change. Either may be
                                // null if no display item had that handle.
                                ImageDispItem newChangedItem = this.GetImageDispItemByHandle(this.newChangedMetaItem.ItemHandle);
                                ItemChanged(this.oldChangedItem, newChangedItem);
                            }
                            this.newChangedMetaItem = null;
                            this.oldChangedItem = null;
                        }                        
                        
                        if (this.isItemsCleared)
                        {
                            if (this.ItemsCleared != null)
                            {
                                this.ItemsCleared();
                            }
                            this.isItemsCleared = false;
                        }

                        if (this.removedItems.Count != 0)
                        {
                            if (this.ItemsRemoved != null)
                            {
                                this.ItemsRemoved(this.removedItems);
                            }
                            this.removedItems.Clear();
                        }

                        // Example: if a Changed event replaced handle 5, whose display item had
                        // ImageID 10, with a record carrying ImageID 12, that old display item is
                        // reported here. Changes that keep the ImageID are not reported.
                        if (this.GetIDChangedImages().Count != 0)
                        {
                            if (this.ImageIDsChanged != null)
                            {
                                this.ImageIDsChanged(this.GetIDChangedImages());
                            }
                        }
                        
                        // The batch lists are reset only after every event has fired, since
                        // GetIDChangedImages reads them above.
                        this.oldChangedItems.Clear();
                        this.newChangedMetaItems.Clear();

                        this.oldImageMetaDataList.Clear();
                        break;

                    case E_ListItemStatusStates.Added: // image added
                        // Appended at the end, so the raw list, and the display list rebuilt from
                        // it, keep arrival order.
                        this.imageMetaDataList.Add(e.Item);
                        
                        // output image only
                        this.addedItem = e.Item;
                        break;

                    case E_ListItemStatusStates.Changed: // image changed
                        // Matches by ItemHandle; a change for an unknown handle is ignored and
                        // adds nothing to the batch.
                        for (int i = 0; i < this.imageMetaDataList.Count; i++)
                        {
                            if (imageMetaDataList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                // Taken from itemList, which still holds the display items of the
                                // last rebuild, so it carries the values from before this change.
                                this.oldChangedItem = this.GetImageDispItemByHandle(e.Item.ItemHandle);
                                this.oldChangedItems.Add(this.oldChangedItem);
                                // Replacing at the same index keeps the record's position in list
                                // order.
                                this.imageMetaDataList.RemoveAt(i);
                                this.imageMetaDataList.Insert(i, e.Item);
                                
                                // output image only
                                this.newChangedMetaItem = e.Item;
                                this.newChangedMetaItems.Add(newChangedMetaItem);
                                break;
                            }
                        }
                        break;

                    case E_ListItemStatusStates.Remove: // removed image
                        // Same handle search as Changed; a Remove for an unknown handle is
                        // ignored.
                        for (int i = 0; i < this.imageMetaDataList.Count; i++)
                        {
                            if (this.imageMetaDataList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                // The display item is captured before a rebuild drops it; it is
                                // null if the record was added after the last rebuild.
                                this.removedItem = this.GetImageDispItemByHandle(e.Item.ItemHandle);
                                this.removedItems.Add(removedItem);
                                this.imageMetaDataList.RemoveAt(i);
                                break;
                            }
                        }
                        break;

                    // Status values other than the four handled above are ignored.
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // An exception while handling one event is logged and dropped, and whatever batch
                // state was already updated stays as it is.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Any PropertyChanged notification from WhatSuiteAmI, whatever property name it carries,
        /// triggers a full unsubscribe and subscribe.
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                ResubscribeList();                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion 
        #region private Methods

        private bool HasOldImageItem(ImageMetaItem imageMetaData)
        {
            foreach (ImageMetaItem meta in this.oldImageMetaDataList)
            {
                if (meta.ItemHandle == imageMetaData.ItemHandle)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsOverwrittenByGrabbed()
        {
            if (this.removedItems.Count == 1 && this.newChangedMetaItems.Count == 1 &&
                this.removedItems[0].ImageID == this.newChangedMetaItems[0].ImageID)
            {
                return true;
            }

            return false;
        }

        private bool IsOverwrittenByLoaded()
        {
            if (this.removedItems.Count == 1 && this.addedItem != null &&
                this.removedItems[0].ImageID == this.addedItem.ImageID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when exactly one record changed in the current batch and its ImageID is above
        /// 8999; an ImageID of exactly 8999 does not qualify.
        /// </summary>
        private bool IsOutputImageUpdated()
        {
            if (this.newChangedMetaItems.Count == 1 && this.newChangedMetaItems[0].ImageID > 8999)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pairs oldChangedItems[i] with newChangedMetaItems[i] and collects the old display item
        /// whenever the ImageID differs. Null old items, from changes to records not yet displayed,
        /// are skipped. A fresh list is returned on each call.
        /// </summary>
        private IList<ImageDispItem> GetIDChangedImages()
        {
            IList<ListImageMetaData.ImageDispItem> list 
                = new List<ListImageMetaData.ImageDispItem>();

            for (int i = 0; i < this.oldChangedItems.Count; i++)
            {
                if (this.oldChangedItems[i] != null &&
                    this.oldChangedItems[i].ImageID != this.newChangedMetaItems[i].ImageID)
                {
                    list.Add(this.oldChangedItems[i]);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the ImageID of the single changed record when IsOutputImageUpdated holds,
        /// otherwise 0.
        /// </summary>
        private uint GetImageOverwrittenID()
        {
            uint id = 0;
            if (this.IsOutputImageUpdated())
            {
                id = this.newChangedMetaItems[0].ImageID;
            }

            return id;
        }

        /// <summary>
        /// Rebuilds itemList from scratch rather than patching it: every raw record becomes a new
        /// ImageDispItem, so display items obtained before the call are no longer members of the
        /// list afterwards.
        /// </summary>
        private void ProcessImageMetaDataItem()
        {
            this.itemList.Clear();

            // Find out which image has been overwritten
            uint outputImageUpdatedID = GetImageOverwrittenID();
            

            foreach (ImageMetaItem meta in this.imageMetaDataList)
            {
                ListImageMetaData.ImageDispItem metaData = new ListImageMetaData.ImageDispItem();
                metaData.ItemHandle = meta.ItemHandle;
                metaData.NextItemHandle = meta.NextItemHandle;
                metaData.ItemSize = meta.ItemSize;
                metaData.ItemStatus = meta.ItemStatus;
                metaData.ImageID = meta.ImageID;
                metaData.ImageComponents = meta.ImageComponents;
                metaData.ImageLineRate = meta.ImageLineRate;
                metaData.ImageFrameRate = meta.ImageFrameRate;
                metaData.FenceSize = meta.FenceSize;
                metaData.FreezeMode = meta.FreezeMode;
                metaData.KeyShaped = meta.KeyShaped;
                metaData.State = meta.State;
                metaData.ClipLength = meta.ClipLength;
                metaData.VideoLength = meta.VideoLength;
                metaData.KeyLength = meta.KeyLength;
                metaData.AudioLength = meta.AudioLength;
                metaData.MarkIn = meta.MarkIn;
                metaData.MarkOut = meta.MarkOut;
                metaData.MarkThumb = meta.MarkThumb;
                metaData.KeyOffset = meta.KeyOffset;
                metaData.AudioOffset = meta.AudioOffset;
                metaData.LoopFrom = meta.LoopFrom;
                metaData.LoopTo = meta.LoopTo;
                metaData.LoopCount = meta.LoopCount;
                metaData.ImageName = meta.ImageName;

                // Convert.ToUInt32 throws OverflowException for a negative MarkThumb, which stops
                // the rebuild at this record.
                uint markThumb = Convert.ToUInt32(metaData.MarkThumb);
                // The suite is read from the frame for every record, so thumbnail URLs follow the
                // suite current at rebuild time.
                SuiteIDType whatSuite = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), 
                    Frame.Instance.Surface_Global.WhatSuiteAmI.Property);
                metaData.ThumbnailUrl = StillStoreServer.Instance.GetThumbnailUrl(
                    metaData.ImageID, whatSuite, markThumb);

                // set has content for saved clips
                if (this.ListNumber == 1)
                {
                    metaData.HasContent = true;
                }
                else if (this.ListNumber == 2)
                {
                    // ListNumber 2 sets false explicitly; any other list number leaves HasContent
                    // at its default of false as well.
                    metaData.HasContent = false;
                }
                
                // Compares against both the ID from GetImageOverwrittenID and the ID set by
                // UpdateThumbnail, so two different images can be flagged in one rebuild.
                if (metaData.ImageID == outputImageUpdatedID ||
                    metaData.ImageID == this.thumbnailToUpdateID)
                {
                    // force update thumbnail only when one specific output image is updated
                    metaData.IsThumbnailUpdated = true;
                }
                else
                {
                    // otherwise never update thumbnail
                    metaData.IsThumbnailUpdated = false;
                }

                this.itemList.Add(metaData);
            }
        }

        /// <summary>
        /// Unsubscribes before subscribing again; a failure in either call is logged, and if
        /// Unsubscribe throws, Subscribe is not attempted.
        /// </summary>
        private void ResubscribeList()
        {
            try
            {
                this.Unsubscribe();
                this.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Searches the raw records, not the display items, and returns the first with that
        /// ImageID, or null; GetImageItemByHandle below does the same by ItemHandle.
        /// </summary>
        private CplClient.ImageMetaItem GetImageItem(uint imageID)
        {
            foreach (ImageMetaItem meta in this.imageMetaDataList)
            {
                if (meta.ImageID == imageID)
                {
                    return meta;
                }
            }

            return null;
        }

        private CplClient.ImageMetaItem GetImageItemByHandle(uint itemHandle)
        {
            foreach (ImageMetaItem meta in this.imageMetaDataList)
            {
                if (meta.ItemHandle == itemHandle)
                {
                    return meta;
                }
            }

            return null;
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Searches the display list from the last rebuild, so a record received since then is not
        /// found until the next ReadyEvent; returns null when nothing matches.
        /// </summary>
        public ImageDispItem GetImageDispItem(uint imageID)
        {
            foreach (ImageDispItem disp in this.itemList)
            {
                if (disp.ImageID == imageID)
                {
                    return disp;
                }
            }

            return null;
        }

        public ImageDispItem GetImageDispItemByHandle(uint itemHandle)
        {
            foreach (ImageDispItem disp in this.itemList)
            {
                if (disp.ItemHandle == itemHandle)
                {
                    return disp;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a new record with status Added and sends it. ItemHandle and NextItemHandle are
        /// left at their defaults, and a null name is sent as an empty string. Neither local list
        /// is changed here.
        /// </summary>
        public void AddImageItem(ImageDispItem imageItem)
        {
            ImageMetaItem meta = new ImageMetaItem();
            meta.ItemStatus = (ushort)E_ListItemStatusStates.Added;
            meta.ImageID = imageItem.ImageID;
            meta.ImageComponents = imageItem.ImageComponents;
            meta.ImageLineRate = imageItem.ImageLineRate;
            meta.ImageFrameRate = imageItem.ImageFrameRate;
            meta.FenceSize = imageItem.FenceSize;
            meta.FreezeMode = imageItem.FreezeMode;
            meta.KeyShaped = imageItem.KeyShaped;
            meta.State = imageItem.State;
            meta.ClipLength = imageItem.ClipLength;
            meta.VideoLength = imageItem.VideoLength;
            meta.KeyLength = imageItem.KeyLength;
            meta.AudioLength = imageItem.AudioLength;
            meta.MarkIn = imageItem.MarkIn;
            meta.MarkOut = imageItem.MarkOut;
            meta.MarkThumb = imageItem.MarkThumb;
            meta.KeyOffset = imageItem.KeyOffset;
            meta.AudioOffset = imageItem.AudioOffset;
            meta.LoopFrom = imageItem.LoopFrom;
            meta.LoopTo = imageItem.LoopTo;
            meta.LoopCount = imageItem.LoopCount;
            if (imageItem.ImageName != null)
            {
                meta.ImageName = imageItem.ImageName;
            }
            else
            {
                meta.ImageName = string.Empty;
            }
            this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, meta);
        }

        /// <summary>
        /// GetImageItem returns the cached object in imageMetaDataList, so its name and status
        /// change locally at once, before any event reports the change; an unknown ID does nothing.
        /// </summary>
        public void ModifyImageName(uint imageID, string imageName)
        {
            ImageMetaItem meta = this.GetImageItem(imageID);
            
            if (meta != null)
            {
                meta.ItemStatus = (ushort)E_ListItemStatusStates.Changed;
                meta.ImageName = imageName;
                this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, meta);
            }
        }

        /// <summary>
        /// Looks up by ImageID and sends the cached record marked Remove; the record stays in
        /// imageMetaDataList until a Remove event or a Clear drops it.
        /// </summary>
        public void RemoveImageItem(uint imageID)
        {
            ImageMetaItem meta = this.GetImageItem(imageID);
            meta.ItemStatus = (ushort)E_ListItemStatusStates.Remove;
            this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, meta);
        }

        /// <summary>
        /// Same as RemoveImageItem but finds the record by ItemHandle, which distinguishes records
        /// that share an ImageID.
        /// </summary>
        public void RemoveImageItemByHandle(uint itemHandle)
        {
            ImageMetaItem meta = this.GetImageItemByHandle(itemHandle);
            meta.ItemStatus = (ushort)E_ListItemStatusStates.Remove;
            this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, meta);
        }

        /// <summary>
        /// Copies the editable fields onto the cached record found by ImageID and sends it marked
        /// Changed; ImageID, ItemHandle and NextItemHandle keep their cached values. As with
        /// ModifyImageName, the cached record is altered before any event confirms the change.
        /// </summary>
        public void ModifyImageItem(ImageDispItem imageItem)
        {
            ImageMetaItem meta = this.GetImageItem(imageItem.ImageID);
            meta.ItemStatus = (ushort)E_ListItemStatusStates.Changed;
            meta.ImageComponents = imageItem.ImageComponents;
            meta.ImageLineRate = imageItem.ImageLineRate;
            meta.ImageFrameRate = imageItem.ImageFrameRate;
            meta.FenceSize = imageItem.FenceSize;
            meta.FreezeMode = imageItem.FreezeMode;
            meta.KeyShaped = imageItem.KeyShaped;
            meta.State = imageItem.State;
            meta.ClipLength = imageItem.ClipLength;
            meta.VideoLength = imageItem.VideoLength;
            meta.KeyLength = imageItem.KeyLength;
            meta.AudioLength = imageItem.AudioLength;
            meta.MarkIn = imageItem.MarkIn;
            meta.MarkOut = imageItem.MarkOut;
            meta.MarkThumb = imageItem.MarkThumb;
            meta.KeyOffset = imageItem.KeyOffset;
            meta.AudioOffset = imageItem.AudioOffset;
            meta.LoopFrom = imageItem.LoopFrom;
            meta.LoopTo = imageItem.LoopTo;
            meta.LoopCount = imageItem.LoopCount;
            if (imageItem.ImageName != null)
            {
                meta.ImageName = imageItem.ImageName;
            }
            else
            {
                meta.ImageName = string.Empty;
            }
            this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, meta);
        }

        /// <summary>
        /// Both existence checks search the raw records, so they find records received after the
        /// last rebuild that GetImageDispItem would not yet return.
        /// </summary>
        public bool IsImageIDExisted(uint imageID)
        {
            if (this.GetImageItem(imageID) != null)
            {
                return true;
            }

            return false;
        }

        public bool IsImageExist(uint itemHandle)
        {
            if (this.GetImageItemByHandle(itemHandle) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rewrites ItemHandle to 3 on each cached record itself, then sends it with list number 1.
        /// </summary>
        public void ClearImageItems()
        {
            foreach (ImageMetaItem meta in this.imageMetaDataList)
            {
                meta.ItemHandle = 3;
                listSub.SetImageMetadata(this.DID, this.LID, 1, meta);
            }           
        }

        /// <summary>
        /// Empties only the display list; imageMetaDataList is kept, so the next rebuild restores
        /// every item.
        /// </summary>
        public void Clear()
        {
            this.itemList.Clear();
        }

        /// <summary>
        /// When MarkThumb is 0, sets it to 1 and sends the change; ModifyImageItem writes it into
        /// the cached record, so a rebuild run from OnListReady computes the thumbnail URL with
        /// markThumb 1. thumbnailToUpdateID is set only around that call, so this image's
        /// IsThumbnailUpdated is true in that rebuild and later rebuilds do not flag it.
        /// </summary>
        public void UpdateThumbnail(uint imageID)
        {
            ImageDispItem disp = this.GetImageDispItem(imageID);
            if (disp.MarkThumb == 0)
            {
                disp.MarkThumb = 1;
                this.ModifyImageItem(disp);
            }

            thumbnailToUpdateID = imageID;
            this.OnListReady();
            thumbnailToUpdateID = 0;
            
        }

        #endregion
    }
}
