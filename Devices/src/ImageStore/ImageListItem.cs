using CplClient;
namespace Devices.ImageStore
{
   
    using System;
    using System.Linq;
    using LogNut;
    using SharedEnums;
 
 
    /// <summary>
    /// This class is a single item in the Image Store item list.
    /// </summary>
    public class ImageListItem
    {
        /// <summary>
        /// Gets or sets the item handle.
        /// </summary>
        /// <value>
        /// The item handle.
        /// </value>
        public uint ItemHandle { get; set; }
 
        /// <summary>
        /// Gets or sets the image identifier.
        /// </summary>
        /// <value>
        /// The image identifier.
        /// </value>
        public uint ImageID { get; set; }
 
        /// <summary>
        /// Gets or sets the image line rate.
        /// </summary>
        /// <value>
        /// The image line rate.
        /// </value>
        public eRefType ImageLineRate { get; set; }
 
        /// <summary>
        /// Gets or sets the image components.
        /// </summary>
        /// <value>
        /// The image components.
        /// </value>
        public eImageComponents ImageComponents { get; set; }
 
        /// <summary>
        /// Gets or sets the image frame rate.
        /// </summary>
        /// <value>
        /// The image frame rate.
        /// </value>
        public eVideoFrameRate ImageFrameRate { get; set; }
 
        /// <summary>
        /// Gets or sets the size of the fence.
        /// </summary>
        /// <value>
        /// The size of the fence.
        /// </value>
        public byte FenceSize { get; set; }
 
        /// <summary>
        /// Gets or sets the freeze mode.
        /// </summary>
        /// <value>
        /// The freeze mode.
        /// </value>
        public eFreezeMode FreezeMode { get; set; }
 
        /// <summary>
        /// Gets or sets the key shaped.
        /// </summary>
        /// <value>
        /// The key shaped.
        /// </value>
        public byte KeyShaped { get; set; }
 
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public eImageState State { get; set; }
 
        /// <summary>
        /// Gets or sets the length of the clip.
        /// </summary>
        /// <value>
        /// The length of the clip.
        /// </value>
        public int ClipLength { get; set; }
 
        /// <summary>
        /// Gets or sets the length of the video.
        /// </summary>
        /// <value>
        /// The length of the video.
        /// </value>
        public int VideoLength { get; set; }
 
        /// <summary>
        /// Gets or sets the length of the key.
        /// </summary>
        /// <value>
        /// The length of the key.
        /// </value>
        public int KeyLength { get; set; }
 
        /// <summary>
        /// Gets or sets the length of the audio.
        /// </summary>
        /// <value>
        /// The length of the audio.
        /// </value>
        public int AudioLength { get; set; }
 
        /// <summary>
        /// Gets or sets the mark in.
        /// </summary>
        /// <value>
        /// The mark in.
        /// </value>
        public int MarkIn { get; set; }
 
        /// <summary>
        /// Gets or sets the mark out.
        /// </summary>
        /// <value>
        /// The mark out.
        /// </value>
        public int MarkOut { get; set; }
 
        /// <summary>
        /// Gets or sets the mark thumb.
        /// </summary>
        /// <value>
        /// The mark thumb.
        /// </value>
        public int MarkThumb { get; set; }
 
        /// <summary>
        /// Gets or sets the key off set.
        /// </summary>
        /// <value>
        /// The key off set.
        /// </value>
        public int KeyOffSet { get; set; }
 
        /// <summary>
        /// Gets or sets the audio offset.
        /// </summary>
        /// <value>
        /// The audio offset.
        /// </value>
        public int AudioOffset { get; set; }
 
        /// <summary>
        /// Gets or sets from.
        /// </summary>
        /// <value>
        /// From.
        /// </value>
        public int LoopFrom { get; set; }
 
        /// <summary>
        /// Gets or sets to.
        /// </summary>
        /// <value>
        /// To.
        /// </value>
        public int LoopTo { get; set; }
 
        /// <summary>
        /// Gets or sets the number of loop counts.
        /// </summary>
        /// <value>
        /// The loop count.
        /// </value>
        public int LoopCount { get; set; }
 
        /// <summary>
        /// Gets or sets the name of the image.
        /// </summary>
        /// <value>
        /// The name of the image.
        /// </value>
        public string ImageName { get; set; }
 
        /// <summary>
        /// Gets or sets the thumbnail URL.
        /// </summary>
        /// <value>
        /// The thumbnail URL.
        /// </value>
        public string ThumbnailUrl { get; set; }
 
        /// <summary>
        /// Gets or sets the size of the item.
        /// </summary>
        /// <value>
        /// The size of the item.
        /// </value>
        public ushort ItemSize { get; set; }
 
        /// <summary>
        /// Gets or sets the item status.
        /// </summary>
        /// <value>
        /// The item status.
        /// </value>
        public ushort ItemStatus { get; set; }
 
        /// <summary>
        /// Gets or sets the next item handle.
        /// </summary>
        /// <value>
        /// The next item handle.
        /// </value>
        public uint NextItemHandle { get; set; }
 
        /// <summary>
        /// Gets or sets a value indicating whether this instance is cache image.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is cache image; otherwise, <c>false</c>.
        /// </value>
        public bool IsCacheImage { get; set; }
 
        /// <summary>
        /// Assigns CPL metadata to the list item from image meta item.
        /// </summary>
        /// <param name="item">The CPL item.</param>
        internal void AssignFrom(ImageMetaItem item)
        {
            this.ItemHandle = item.ItemHandle;
            this.ImageID = item.ImageID;
            // The raw CPL values are cast straight to the shared enums with no range check, so an
            // unknown value passes through as an unnamed enum value.
            this.ImageLineRate = (eRefType)item.ImageLineRate;
            this.ImageComponents = (eImageComponents)item.ImageComponents;
            this.State = (eImageState)item.State;
            this.FreezeMode = (eFreezeMode)item.FreezeMode;
            this.ImageFrameRate = (eVideoFrameRate)item.ImageFrameRate;
            this.ImageName = item.ImageName;
            this.FenceSize = item.FenceSize;
            this.KeyShaped = item.KeyShaped;
            this.ClipLength = item.ClipLength;
            this.MarkIn = item.MarkIn;
            this.MarkOut = item.MarkOut;
            this.MarkThumb = item.MarkThumb;
            this.KeyOffSet = item.KeyOffset;
            this.AudioOffset = item.AudioOffset;
            this.LoopFrom = item.LoopFrom;
            this.LoopTo = item.LoopTo;
            this.LoopCount = item.LoopCount;
            // The thumbnail URL depends on MarkThumb, so it must be built after the marks are
            // copied; (uint) turns a negative MarkThumb into a large value.
            this.ThumbnailUrl = this.GetThumbnailUrl(this.ImageID, (uint)this.MarkThumb);

            // All cache images have IDs of 9000 and above
            this.IsCacheImage = this.ImageID >= 9000;

            // ItemSize, ItemStatus and NextItemHandle are copied as is; NextItemHandle links this
            // item to the next one in the store list.
            this.ItemSize = item.ItemSize;
            this.ItemStatus = item.ItemStatus;
            this.NextItemHandle = item.NextItemHandle;
        }

        /// <summary>
        /// Gets the frame count.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>Field count with at least 1 frame </returns>
        private int GetFrameCount(uint field)
        {
            // A field of 0 yields 1, so the thumbnail request always asks for at least one frame.
            if (field > 0)
            {
                // Only field modulo 30 is used, so the result is 0 to 29; for example field 95
                // gives 5, and field 30 gives 0 even though it is nonzero. The Int16 and Floor
                // conversions do not change the value.
                return (int)Math.Floor(Convert.ToDouble(Convert.ToInt16(field % 30)));                
            }

            return 1;
        }
        
        /// <summary>
        /// Gets the thumbnail URL.
        /// </summary>
        /// <param name="imageID">The image identifier.</param>
        /// <param name="field">The field.</param>
        /// <returns>Fully qualified url</returns>
        public string GetThumbnailUrl(uint imageID, uint field)
        {
            // Suite defaults to 1 so that a missing or unknown suite ID still gives a valid
            // zero-based suite of 0 in the URL.
            uint suite = 1;

            // The suite property can be null before the surface has reported its suite; in that
            // case the default suite is used and only a debug message is logged.
            if (Frame.Instance.Surface_Global.WhatSuiteAmI.Property != null)
            {
                // The property value is converted to SuiteIDType by value, so any number outside
                // the four known suites falls to the default branch.
                switch ((SuiteIDType)Enum.ToObject(typeof(SuiteIDType), Frame.Instance.Surface_Global.WhatSuiteAmI.Property))
                {
                    case SuiteIDType.SUITE_ID_1:
                        suite = 1;
                        break;

                    case SuiteIDType.SUITE_ID_2:
                        suite = 2;
                        break;

                    case SuiteIDType.SUITE_ID_3:
                        suite = 3;
                        break;

                    case SuiteIDType.SUITE_ID_4:
                        suite = 4;
                        break;

                    // An unknown suite is not an error here; the URL is still built with suite 1.
                    default:
                        LogManager.LogDebug("GetThumbnailUrl invalid current suite ID. Continuing...");
                        break;
                }
            }
            else
            {
                LogManager.LogDebug("GetThumbnailUrl null WhatSuiteAmI property. Continuing...");
            }

            string host = string.Empty;
            var listPanelConnection = Frame.Instance.ListCollection.PanelConnections as ListPanelConnections;
            if (listPanelConnection != null)
            {
                // ImageStoreIP is used as given, with no check for null or empty.
                host = listPanelConnection.SystemConfig.ImageStoreIP;
            }

            // The source for thumbnail URL must be VideoRAMCache e.g. Type=thumbnail&Source=VideoRAMCache and the suite is 0 based e.g. &Suite=#
            return "http://" + host + "/retrieveImageData?Type=thumbnail&Source=VideoRAMCache&Suite=" + (suite - 1) + "&image=" + imageID + "&frames=" + this.GetFrameCount(field);
        }
    }
}
