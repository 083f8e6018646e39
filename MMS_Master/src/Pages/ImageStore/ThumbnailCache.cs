/*
 * Caches thumbnail images per suite type, with one dictionary for each of four suites, keyed by
 * ImageDispItem values that ImageMetaDataComparer compares field by field. The single instance is
 * created on first access to Instance. Its constructor hooks the frame's image list events, so
 * thumbnails of removed or renumbered images are dropped and a cleared list empties the cache of
 * the suite currently running. Lookups by image ID walk the keys of the chosen dictionary one by
 * one; lookups by the full item go through the comparer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Media;
using System.Windows;
using LogNut;
using SharedEnums;
using Devices;
using ImageDispItem = Devices.ListImageMetaData.ImageDispItem;

namespace MMS_Master.Pages.ImageStore
{
    public class ThumbnailCache
    {
        /// <summary>
        /// Instance creates the cache on first read. The constructor is protected, so code outside
        /// subclasses obtains the cache through Instance.
        /// </summary>
        static private ThumbnailCache instance;
        static public ThumbnailCache Instance
        {
            get
            {
                if (instance == null)
                    instance = new ThumbnailCache();

                return instance;
            }
        }

        /// <summary>
        /// Chosen through GetThumbsDict: suite 1 is ConnectPro, 2 ConnectPlus, 3 PCFrame and 4
        /// AudioFrame.
        /// </summary>
        private Dictionary<ImageDispItem, ImageSource> thumbnailsSuite1 = new Dictionary<ImageDispItem, ImageSource>(new ImageMetaDataComparer());
        private Dictionary<ImageDispItem, ImageSource> thumbnailsSuite2 = new Dictionary<ImageDispItem, ImageSource>(new ImageMetaDataComparer());
        private Dictionary<ImageDispItem, ImageSource> thumbnailsSuite3 = new Dictionary<ImageDispItem, ImageSource>(new ImageMetaDataComparer());
        private Dictionary<ImageDispItem, ImageSource> thumbnailsSuite4 = new Dictionary<ImageDispItem, ImageSource>(new ImageMetaDataComparer());
        protected ThumbnailCache()
        {
            // Subscribed once in the constructor and not unsubscribed anywhere in this class.
            SystemResources.Frame.ImageList.ItemsRemoved += OnImageItemsRemoved;
            SystemResources.Frame.ImageList.ImageIDsChanged += OnImageIDsChanged;
            SystemResources.Frame.ImageList.ItemsCleared += OnItemsCleared;
        }

        private void OnItemsCleared()
        {
            try
            {
                // The running suite comes from WhatSuiteAmI.Property, converted to SuiteIDType.
                // Only that suite's thumbnails are cleared and the others stay cached. A value
                // outside the four suites is logged and nothing is cleared.
                switch ((SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property))
                {
                    case SuiteIDType.ConnectPro:
                        this.thumbnailsSuite1.Clear();
                        break;

                    case SuiteIDType.ConnectPlus:
                        this.thumbnailsSuite2.Clear();
                        break;

                    case SuiteIDType.PCFrame:
                        this.thumbnailsSuite3.Clear();
                        break;

                    case SuiteIDType.AudioFrame:
                        this.thumbnailsSuite4.Clear();
                        break;

                    default:
                        LogManager.LogDebug("OnItemsCleared invalid current suite ID. Continuing...");
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnImageIDsChanged(IList<ImageDispItem> oldItems)
        {
            try
            {
                SuiteIDType currMode = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);

                // Each old item's thumbnail is dropped by image ID in the current suite, so the
                // next lookup for that ID finds nothing cached.
                foreach (ImageDispItem com in oldItems)
                {
                    this.Remove(com.ImageID, currMode);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnImageItemsRemoved(IList<ImageDispItem> removedItems)
        {
            try
            {
                SuiteIDType currMode = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);

                // Same as OnImageIDsChanged but for items taken off the list. Any failure,
                // including an unknown suite, is logged and the rest of the list is skipped.
                foreach (ImageDispItem com in removedItems)
                {
                    this.Remove(com.ImageID, currMode);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void Add(ImageDispItem imageMetaData, SuiteIDType suite, ImageSource thumbnail)
        {
            // Dictionary.Add throws ArgumentException when an equal item, as judged by
            // ImageMetaDataComparer, is already cached for that suite.
            this.GetThumbsDict(suite).Add(imageMetaData, thumbnail);
        }

        public void Remove(ImageDispItem imageMetaData, SuiteIDType suite)
        {
            this.GetThumbsDict(suite).Remove(imageMetaData);
        }

        public void Remove(UInt32 imageID, SuiteIDType suite)
        {
            Dictionary<ImageDispItem, ImageSource> thumbs = this.GetThumbsDict(suite);

            // Stops at the first key with the ID and returns at once. Changing the dictionary
            // while its Keys are still being enumerated would make the next step of the
            // enumeration throw.
            foreach (ImageDispItem com in thumbs.Keys)
            {
                if (com.ImageID == imageID)
                {
                    thumbs.Remove(com);
                    return;
                }
            }
        }

        /// <summary>
        /// True when any cached item for the suite carries imageID, whatever its other fields.
        /// </summary>
        public bool HasThumbnail(UInt32 imageID, SuiteIDType suite)
        {
            Dictionary<ImageDispItem, ImageSource> thumbs = GetThumbsDict(suite);

            foreach (ImageDispItem i in thumbs.Keys)
            {
                if (i.ImageID == imageID)
                {
                    return true;
                }
            }

            return false;
        }

        private Dictionary<ImageDispItem, ImageSource> GetThumbsDict(SuiteIDType suite)
        {
            switch (suite)
            {
                case SuiteIDType.ConnectPro:
                    return thumbnailsSuite1;

                case SuiteIDType.ConnectPlus:
                    return thumbnailsSuite2;

                case SuiteIDType.PCFrame:
                    return thumbnailsSuite3;

                case SuiteIDType.AudioFrame:
                    return thumbnailsSuite4;

                default:
                    LogManager.LogDebug("OnItemsCleared invalid current suite ID. Continuing...");
                    // The null return makes Add, both Remove overloads, HasThumbnail and both Get
                    // overloads throw NullReferenceException for such a suite.
                    return null;
            }
        }

        /// <summary>
        /// Returns the first cached thumbnail whose item carries imageID, or null when none does.
        /// </summary>
        public ImageSource Get(UInt32 imageID, SuiteIDType suite)
        {
            Dictionary<ImageDispItem, ImageSource> thumbs = this.GetThumbsDict(suite);
            foreach (ImageDispItem key in thumbs.Keys)
            {
                if (key.ImageID == imageID)
                {
                    return thumbs[key];
                }
            }

            return null;
        }

        public ImageSource Get(ImageDispItem imageMetaData, SuiteIDType suite)
        {
            // The indexer throws KeyNotFoundException when no equal item is cached. The ID
            // overload or HasThumbnail avoids that.
            return this.GetThumbsDict(suite)[imageMetaData];
        }

        /// <summary>
        /// Empties all four suites at once, unlike OnItemsCleared, which clears only the running
        /// suite.
        /// </summary>
        public void Clear()
        {
            thumbnailsSuite1.Clear();
            thumbnailsSuite2.Clear();
            thumbnailsSuite3.Clear();
            thumbnailsSuite4.Clear();
        }
    }

    public class ImageMetaDataComparer : IEqualityComparer<ImageDispItem>
    {
        public bool Equals(ImageDispItem x, ImageDispItem y)
        {
            // Two items are equal only when all 21 listed fields match, so an item whose marks or
            // loop settings changed no longer finds its old thumbnail.
            if (x.AudioOffset == y.AudioOffset
                    && x.ClipLength == y.ClipLength
                    && x.VideoLength == y.VideoLength
                    && x.KeyLength == y.KeyLength
                    && x.AudioLength == y.AudioLength
                    && x.State == y.State
                    && x.FenceSize == y.FenceSize
                    && x.FreezeMode == y.FreezeMode
                    && x.HasContent == y.HasContent
                    && x.ImageComponents == y.ImageComponents
                    && x.ImageID == y.ImageID
                    && x.ImageLineRate == y.ImageLineRate
                    && x.ImageName == y.ImageName
                    && x.KeyOffset == y.KeyOffset
                    && x.KeyShaped == y.KeyShaped
                    && x.LoopCount == y.LoopCount
                    && x.LoopFrom == y.LoopFrom
                    && x.LoopTo == y.LoopTo
                    && x.MarkIn == y.MarkIn
                    && x.MarkOut == y.MarkOut
                    && x.MarkThumb == y.MarkThumb)
                return true;

            return false;
        }

        public int GetHashCode(ImageDispItem obj)
        {
            // Returns the comparer object's own hash, which is the same for every item. A
            // dictionary using this comparer puts all keys in one bucket and tells them apart by
            // Equals alone.
            return base.GetHashCode();
        }
    }

    public class ListItemDataComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {

            // Uses string ==, an ordinal, case-sensitive comparison in which two nulls are equal.
            if (x == y)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(string obj)
        {
            // Gives the same hash for every string, so only Equals tells them apart.
            return base.GetHashCode();
        }
    }
}
