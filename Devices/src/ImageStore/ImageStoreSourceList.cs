/*
 * Keeps a local, subscribed copy of one image metadata list from the I/S adaptor list service,
 * identified by DID and list number. Incoming meta events go through listHandler, which was given
 * this list as its observer and calls the explicit IListObserver methods. Those methods add,
 * modify or remove entries under DataLock, and the list-complete event raises ListReady. The edit
 * methods never change local entries. They copy the stored item into a new ImageMetaItem, set
 * ItemStatus to 2 for a change or 3 for a removal, and send it with SetImageMetadata.
 */
using CplClient;
using Devices.CplList;
using SharedEnums;
using System;
using System.Collections.Generic;

namespace Devices.ImageStore
{
    public class ImageStoreSourceList :
        AsynchronousListBase<ImageListItem>,
        IListObserver<ImageMetaItem>
    {
        private EventHandler panelListReadyHandler;
        /// <summary>
        /// Local entries, read through ItemList; the observer methods change them under DataLock.
        /// </summary>
        private List<ImageListItem> items = new List<ImageListItem>();

        private ListUpdateHandler<ImageMetaItem> listHandler = new ListUpdateHandler<ImageMetaItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageStoreSourceList"/> class.
        /// </summary>
        public ImageStoreSourceList(E_DID did, UInt16 listNumber)
            : base(E_LID.ISAdaptorImageListService, did, listNumber, E_SubscribeFlags.AckState)
        {
            // Registers this list as the handler's observer before attaching to meta events, so
            // the first update already has somewhere to go.
            this.listHandler.SetObserver(this);
            this.listSub.ReceiveImageMetaEvent += this.OnReceiveImageMetaEvent;
        }

        /// <summary>
        /// Subscribes to panel IP address list.
        /// </summary>
        public void SubscribeToPanelList()
        {
            // Subscribes to the panel connection list and rebuilds thumbnail URLs each time that
            // list reports ready.
            Frame.Instance.ListCollection.PanelConnections.Subscribe();
            panelListReadyHandler = new EventHandler(this.OnPanelListReady);
            Frame.Instance.ListCollection.PanelConnections.ListReady += panelListReadyHandler;
        }

        /// <summary>
        /// Handles list availability.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPanelListReady(object sender, EventArgs e)
        {
            foreach (ImageListItem item in items)
            {
                // Each URL is rebuilt from the item's ID and its MarkThumb frame.
                item.ThumbnailUrl = item.GetThumbnailUrl(item.ImageID, (UInt32)item.MarkThumb);
            }
        }

        /// <summary>
        /// Handles received image meta events. This handler
        /// is only called while the list is subscribed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReceiveImageMetaEvent(
            object sender,
            ImageMetaItemEventArgs e)
        {
            this.listHandler.ProcessUpdate(e.Status, e.Item);
        }

        void IListObserver<ImageMetaItem>.ProcessClearListEvent(
            ImageMetaItem value)
        {
            this.Clear();
        }

        void IListObserver<ImageMetaItem>.ProcessNewItemEvent(
            ImageMetaItem value)
        {
            using (this.DataLock.AcquireLock())
            {
                ImageListItem imgItem = new ImageListItem();
                imgItem.AssignFrom(value);
                this.items.Add(imgItem);
            }
        }

        void IListObserver<ImageMetaItem>.ProcessModifyItemEvent(ImageMetaItem value)
        {
            using (this.DataLock.AcquireLock())
            {
                // Matches by ItemHandle, not ImageID, and refreshes every local entry with that
                // handle.
                this.items.FindAll(i => i.ItemHandle == value.ItemHandle).ForEach(i => i.AssignFrom(value));
            }
        }
        void IListObserver<ImageMetaItem>.ProcessDeleteItemEvent(ImageMetaItem value)
        {
            using (this.DataLock.AcquireLock())
            {
                // Removes every entry with the handle; a handle with no match leaves the list
                // unchanged.
                this.items.RemoveAll(i => i.ItemHandle == value.ItemHandle);
            }
        }
        void IListObserver<ImageMetaItem>.ProcessListCompleteEvent(ImageMetaItem value)
        {
            this.OnListReady();
        }

        protected override void Clear()
        {
            this.items.Clear();
        }

        public override IEnumerable<ImageListItem> ItemList
        {
            get { return this.items; }
        }

       
        /// <summary>
        /// Copies the first local entry with the ID into a new ImageMetaItem so edits can be sent
        /// without touching the stored entry; returns null if the ID is absent.
        /// </summary>
        private ImageMetaItem GetImageItem(UInt32 imageID)
        {
            ImageMetaItem tmpItem = null;
            ImageListItem item = items.Find(a => a.ImageID == imageID);
            if (item != null)
            {
                tmpItem = new ImageMetaItem();
								tmpItem.ImageID = item.ImageID;
								tmpItem.AudioOffset = item.AudioOffset;
								tmpItem.ClipLength = item.ClipLength;
								tmpItem.FenceSize = item.FenceSize;
								// FreezeMode and State are narrowed to bytes, so Convert.ToByte
								// throws OverflowException for values above 255.
								tmpItem.FreezeMode = Convert.ToByte(item.FreezeMode);
								tmpItem.ImageComponents = (UInt16)item.ImageComponents;
								tmpItem.ImageFrameRate = (UInt16)item.ImageFrameRate;
								tmpItem.ImageLineRate = (UInt16)item.ImageLineRate;
								tmpItem.ImageName = item.ImageName;
								tmpItem.ItemHandle = item.ItemHandle;
								tmpItem.KeyOffset = item.KeyOffSet;
                tmpItem.KeyShaped = item.KeyShaped;
                tmpItem.LoopCount = item.LoopCount;
								tmpItem.LoopFrom = item.LoopFrom;
								tmpItem.LoopTo = item.LoopTo;
								tmpItem.MarkIn = item.MarkIn;
								tmpItem.MarkOut = item.MarkOut;
								tmpItem.MarkThumb = item.MarkThumb;
								tmpItem.State = Convert.ToByte(item.State);
								tmpItem.NextItemHandle = item.NextItemHandle;
								tmpItem.ItemHandle = item.ItemHandle;
								tmpItem.NextItemHandle = item.NextItemHandle;
								tmpItem.ItemSize = item.ItemSize;
								tmpItem.ItemStatus = item.ItemStatus;
            }
            return tmpItem;
        }

        public void RemoveImageItem(UInt32 imageID)
        {
            ImageMetaItem item = GetImageItem(imageID);
            if (item !=null)
            {
                // Status 3 marks the sent item for removal.
                item.ItemStatus = 3;
                this.listSub.SetImageMetadata(this.DID, this.LID,this.ListNumber,item);
            }
        }

        public void ModifyImageName(UInt32 imageID, string imageName)
        {
            ImageMetaItem item = GetImageItem(imageID);
            if (item != null)
            {
                // Status 2 marks the sent item as modified; only the name differs from the stored
                // copy.
                item.ItemStatus = 2;
                item.ImageName = imageName;
                this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, item);
            }
        }

        public void ModifyFreezeMode(UInt32 imageID, SharedEnums.eFreezeMode freezeMode)
        {
            ImageMetaItem item = GetImageItem(imageID);
            if (item != null)
            {
                item.ItemStatus = 2;
                item.FreezeMode = Convert.ToByte(freezeMode);
                this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, item);
            }
        }


        /// <summary>
        /// Looks up the stored entry by the given item's ImageID and then overwrites every copied
        /// field with the given item's values. The sent ItemStatus is therefore always 2, whatever
        /// the given item holds.
        /// </summary>
        public void ModifyImageItem(ImageListItem item)
        {
            ImageMetaItem tmpItem = GetImageItem(item.ImageID);
            if (tmpItem != null)
            {
                tmpItem.ItemStatus = 2;
								tmpItem.ImageID = item.ImageID;
								tmpItem.AudioOffset = item.AudioOffset;
								tmpItem.ClipLength = item.ClipLength;
								tmpItem.FenceSize = item.FenceSize;
								tmpItem.FreezeMode = Convert.ToByte(item.FreezeMode);
								tmpItem.ImageComponents = (UInt16)item.ImageComponents;
								tmpItem.ImageFrameRate = (UInt16)item.ImageFrameRate;
								tmpItem.ImageLineRate = (UInt16)item.ImageLineRate;
								tmpItem.ImageName = item.ImageName;
								tmpItem.KeyOffset = item.KeyOffSet;
								tmpItem.KeyShaped = item.KeyShaped;
								tmpItem.LoopCount = item.LoopCount;
								tmpItem.LoopFrom = item.LoopFrom;
								tmpItem.LoopTo = item.LoopTo;
								tmpItem.MarkIn = item.MarkIn;
								tmpItem.MarkOut = item.MarkOut;
								tmpItem.MarkThumb = item.MarkThumb;
								tmpItem.State = Convert.ToByte(item.State);
								tmpItem.ItemHandle = item.ItemHandle;
								tmpItem.NextItemHandle = item.NextItemHandle;
								tmpItem.ItemSize = item.ItemSize;
                this.listSub.SetImageMetadata(this.DID, this.LID, this.ListNumber, tmpItem);
            }
        }
    }
}
