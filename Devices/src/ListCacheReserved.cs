/*
 * Presents two image metadata lists as one ordered collection: cache items first, then reserved
 * items. Both lists are subscribed with the same list and device IDs but different third
 * arguments, 1 for _cacheList and 2 for _reservedList. The merged _itemList is rebuilt when either
 * source reports ready, and that readiness is forwarded through ListReady, plus ReservedListReady
 * for the reserved source. Lookups by image ID search the merged collection. Modifications,
 * removals and handle lookups try the cache list first and fall back to the reserved list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections;
using CplClient;
using SharedEnums;
using Devices.CplList;
using LogNut;
using System.Diagnostics;

namespace Devices
{
    public class ListCacheReserved : IItemList
    {
        public event EventHandler ListReady;
        public event EventHandler ReservedListReady;

        public ListImageMetaData _cacheList;
        public ListImageMetaData _reservedList;
 
       
        /// <summary>
        /// Merged collection handed out through ItemList; it holds the same item objects as the two
        /// source lists, not copies.
        /// </summary>
        ObservableCollection<ListImageMetaData.ImageDispItem> _itemList;

        public event ListImageMetaData.ItemChangedHandler ItemChanged;
        public event ListImageMetaData.ImageIDsChangedHandler ImageIDsChanged;
        public event ListImageMetaData.ItemsRemovedHandler ItemsRemoved;
        public event ListImageMetaData.ItemsClearedHandler ItemsCleared;

        public ListCacheReserved()
        {
            _itemList = new ObservableCollection<ListImageMetaData.ImageDispItem>();

            _cacheList = new ListImageMetaData(E_LID.ImageData, CPLHelper.EncodeDIDImageStore(), 1, E_SubscribeFlags.SubscribeFlag_Global);
            _reservedList = new ListImageMetaData(E_LID.ImageData, CPLHelper.EncodeDIDImageStore(), 2, E_SubscribeFlags.SubscribeFlag_Global);

            _cacheList.ListReady += OnCacheListReady;
            _reservedList.ListReady += OnReservedListReady;
            // Only the cache list's change, removal, ID change and clear events are wired to the
            // forwarders below.
            _cacheList.ItemChanged += OnItemChanged;
            _cacheList.ItemsRemoved += OnItemsRemoved;
            _cacheList.ImageIDsChanged += OnImageIDsChanged;
            _cacheList.ItemsCleared += OnItemsCleared;
        }

        /// <summary>
        /// Like the three forwarders after it, this raises the matching public event with the same
        /// arguments and logs any exception a subscriber throws instead of letting it propagate.
        /// </summary>
        void OnImageIDsChanged(IList<ListImageMetaData.ImageDispItem> items)
        {
            try
            {
                if (ImageIDsChanged != null)
                {
                    ImageIDsChanged(items);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void OnItemsRemoved(IList<ListImageMetaData.ImageDispItem> removedItems)
        {
            try
            {
                if (ItemsRemoved != null)
                {
                    ItemsRemoved(removedItems);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void OnItemsCleared()
        {
            try
            {
                if (ItemsCleared != null)
                {
                    ItemsCleared();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void OnItemChanged(ListImageMetaData.ImageDispItem oldItem, ListImageMetaData.ImageDispItem newItem)
        {
            try
            {
                if (ItemChanged != null)
                {
                    ItemChanged(oldItem, newItem);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Linear search of the merged collection that returns the first item with this ID. It
        /// returns null when none matches, which includes the time before either source has
        /// reported ready.
        /// </summary>
        public ListImageMetaData.ImageDispItem GetImageDispItem(uint imageID)
        {
            foreach (var item in _itemList)
            {
                if (item.ImageID == imageID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks each source list instead of the merged collection, cache first, so it can find
        /// items the merge has not picked up since the last ready event.
        /// </summary>
        public ListImageMetaData.ImageDispItem GetImageDispItemByHandle(uint itemHandle)
        {
            var imageDispItem = _cacheList.GetImageDispItemByHandle(itemHandle);
            if (imageDispItem != null)
            {
                return imageDispItem;
            }
            else
            {
                imageDispItem = _reservedList.GetImageDispItemByHandle(itemHandle);
                if (imageDispItem != null)
                {
                    return imageDispItem;
                }
            }
            return null;
        }
              
        /// <summary>
        /// As in the three methods below, the cache list wins when both hold the ID, and an ID
        /// found in neither list is ignored without error.
        /// </summary>
        public void ModifyImageName(uint imageID, string imageName)
        {
            if (_cacheList.IsImageIDExisted(imageID))
            {
                _cacheList.ModifyImageName(imageID, imageName);
            }
            else if (_reservedList.IsImageIDExisted(imageID))
            {
                _reservedList.ModifyImageName(imageID, imageName);
            }
        }

        public void ModfiyImageItem(ListImageMetaData.ImageDispItem imageItem)
        {
            if (_cacheList.IsImageIDExisted(imageItem.ImageID))
            {
                _cacheList.ModifyImageItem(imageItem);
            }
            else if (_reservedList.IsImageIDExisted(imageItem.ImageID))
            {
                _reservedList.ModifyImageItem(imageItem);
            }
        }

        public void RemoveImageItem(uint imageID)
        {
            if (_cacheList.IsImageIDExisted(imageID))
            {
                _cacheList.RemoveImageItem(imageID);
            }
            else if (_reservedList.IsImageIDExisted(imageID))
            {
                _reservedList.RemoveImageItem(imageID);
            }
        }

        /// <summary>
        /// Checks by item handle through IsImageExist rather than by image ID.
        /// </summary>
        public void RemoveImageItemByHandle(uint itemHandle)
        {
            if (_cacheList.IsImageExist(itemHandle))
            {
                _cacheList.RemoveImageItemByHandle(itemHandle);
            }
            else if (_reservedList.IsImageExist(itemHandle))
            {
                _reservedList.RemoveImageItemByHandle(itemHandle);
            }
        }

        public bool IsImageIDExisted(uint imageID)
        {
            return _cacheList.IsImageIDExisted(imageID) || _reservedList.IsImageIDExisted(imageID);
        }

        /// <summary>
        /// Tests the reserved source alone, so an ID present only in the cache list gives false.
        /// </summary>
        public bool IsReservedImageExist(uint imageID)
        {
            return _reservedList.IsImageIDExisted(imageID);
        }

        /// <summary>
        /// Finds the nearest image whose ID is at least currentImageID + offset, and falls back to
        /// the immediate next image when there is none. For example, current 10 and offset 3 search
        /// above 12, so IDs 13, 15 and 20 give 13. If every ID is 12 or below, the result is the
        /// next ID above 10, or null.
        /// </summary>
        public ListImageMetaData.ImageDispItem GetNextImage(uint currentImageID, int offset)
        {
            var target = GetNextImage((uint)(currentImageID + offset - 1));
            if (target == null)
            {
                target = GetNextImage(currentImageID);
            }

            return target;
        }

        /// <summary>
        /// Downward counterpart, computed in long so a large offset can't wrap. Current 10 and
        /// offset 3 search below 8, giving the highest ID of 7 or less. When the search start is 0
        /// or below, or nothing lies below it, the immediate previous image is returned instead, or
        /// null.
        /// </summary>
        public ListImageMetaData.ImageDispItem GetPreviousImage(uint currentImageID, int offset)
        {
            long searchID = (long)currentImageID - offset + 1;
            var target = searchID > 0 ? GetPreviousImage((uint)searchID) : null;
            if (target == null)
            {
                target = GetPreviousImage(currentImageID);
            }
            return target;
        }

        /// <summary>
        /// Scans the merged collection for the smallest ID above currentImageID. IDs of 9000 or
        /// more are never returned, and null means no match.
        /// </summary>
        public ListImageMetaData.ImageDispItem GetNextImage(uint currentImageID)
        {
            uint minImageID = 9000;
            ListImageMetaData.ImageDispItem target = null;

            foreach (var item in _itemList)
            {
                if (item.ImageID < minImageID && item.ImageID > currentImageID)
                {
                    target = item;
                    minImageID = item.ImageID;
                }
            }
            return target;
        }

        /// <summary>
        /// Returns the largest ID below currentImageID; an item with ID 0 can never be chosen
        /// because it must exceed the starting maximum of 0.
        /// </summary>
        public ListImageMetaData.ImageDispItem GetPreviousImage(uint currentImageID)
        {
            uint maxImageID = 0;
            ListImageMetaData.ImageDispItem target = null;

            foreach (var item in _itemList)
            {
                if (item.ImageID > maxImageID && item.ImageID < currentImageID)
                {
                    target = item;
                    maxImageID = item.ImageID;
                }
            }
            return target;
        }

        /// <summary>
        /// Empties the merged collection first, then both sources.
        /// </summary>
        public void Clear()
        {
            _itemList.Clear();
            _cacheList.Clear();
            _reservedList.Clear();
        }

        /// <summary>
        /// Goes to the cache list only.
        /// </summary>
        public void UpdateThumbnail(uint imageID)
        {
            _cacheList.UpdateThumbnail(imageID);
        }

        /// <summary>
        /// Marks every merged item and re-assigns ThumbnailUrl to its own value, which runs that
        /// property's setter for each item.
        /// </summary>
        public void RefreshStillThumbnail()
        {
            Trace.Write("Refresh Still Thumbnails Count = " + _itemList.Count);
            foreach (var item in _itemList)
            {
                item.IsThumbnailUpdated = true;
                item.ThumbnailUrl = item.ThumbnailUrl;
            }
        }

        #region Methods
        /// <summary>
        /// The merged collection is rebuilt before ListReady is raised, so listeners already see it
        /// updated.
        /// </summary>
        void OnCacheListReady(object sender, EventArgs e)
        {
            try
            {
                UpdateCacheList();
                if (ListReady != null)
                {
                    ListReady(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// ListReady is raised for the reserved source too, before the reserved-only
        /// ReservedListReady.
        /// </summary>
        void OnReservedListReady(object sender, EventArgs e)
        {
            try
            {
                UpdateReservedList();
                if (ListReady != null)
                {
                    ListReady(this, EventArgs.Empty);
                }
                if (ReservedListReady != null)
                {
                    ReservedListReady(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Keeps as many leading entries as the cache list holds and replaces everything after them
        /// with the current reserved items. For example, with 7 merged items and 4 cached, 3
        /// entries are removed at index 4 and the reserved items are appended. If the merge holds
        /// fewer items than the cache count, nothing is removed.
        /// </summary>
        void UpdateReservedList()
        {
            var tmpCacheItemList = _cacheList.ItemList as ObservableCollection<ListImageMetaData.ImageDispItem>;
            var tmpReservedItemList = _reservedList.ItemList as ObservableCollection<ListImageMetaData.ImageDispItem>;

            int count = _itemList.Count - tmpCacheItemList.Count;
            for (int i = 0; i < count; i++)
            {
                _itemList.RemoveAt(tmpCacheItemList.Count);
            }

            foreach (var imgItem in tmpReservedItemList)
            {
                _itemList.Add(imgItem);
            }
        }

        /// <summary>
        /// With a non-empty merge, the whole collection is rebuilt as cache items followed by
        /// reserved items. With an empty merge, only cache items are added; reserved items are
        /// appended when UpdateReservedList runs on the reserved ready event.
        /// </summary>
        void UpdateCacheList()
        {
            var tmpCacheItemList = _cacheList.ItemList as ObservableCollection<ListImageMetaData.ImageDispItem>;
            var tmpReservedItemList = _reservedList.ItemList as ObservableCollection<ListImageMetaData.ImageDispItem>;

            if (_itemList.Count != 0)
            {
                _itemList.Clear();
                for (int i = 0; i < tmpCacheItemList.Count; i++)
                {
                    _itemList.Insert(i, tmpCacheItemList[i]);
                }

                for (int i = 0; i < tmpReservedItemList.Count; i++)
                {
                    _itemList.Insert(i + tmpCacheItemList.Count, tmpReservedItemList[i]);
                }
            }
            else
            {
                PopulateImages(tmpCacheItemList);
            }
        }

        void PopulateImages(ObservableCollection<ListImageMetaData.ImageDispItem> imageList)
        {
            foreach (var imgItem in imageList)
            {
                _itemList.Add(imgItem);
            }
        }
        #endregion

        #region IItemList

        public object ItemList
        {
            get { return _itemList; }
        }
        #endregion
        #region ISubscriptionList Members

        /// <summary>
        /// Each source is subscribed in its own try block, so a failure on the cache list is logged
        /// and the reserved list is still subscribed.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                _cacheList.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException("First part of ListCacheReserved.Subscribe", ex);
            }

            try
            {
                _reservedList.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException("Second part of ListCacheReserved.Subscribe", ex);
            }
        }

        public void Unsubscribe()
        {
            _cacheList.Unsubscribe();
            _reservedList.Unsubscribe();
        }

        #endregion
    }
}
