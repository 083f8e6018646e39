/*
 * Output-channel view models that mirror one entry of the frame's image store output list, chosen
 * by Index, into bindable state. That state covers the displayed image and its thumbnail, the
 * on-air border, the channel input, and the enabled and mute flags. Each Update method reads the
 * device property at Index, ignores null values and writes the matching local property. Some of
 * them also push values back to the parent view model (ClipID, MasterInputIndex).
 * ImageStoreOuputModel listens to the parent's MasterIndex and IsCaptured changes, so IsChecked is
 * true only on the output whose Index equals MasterIndex, and that output's capture flag follows
 * the parent. SetImageID and ResetEEMode write to the device.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using UIShared.UIResources;
using UIShared.ViewModel;
using SharedEnums;
using Devices.ImageStore;
using Devices;

namespace MMS_Master.Pages.ImageStore.Image
{
   public abstract class ImageStoreOuputItem : ModelBase
   {
       /// <summary>
       /// Set by the subclass constructor. Every Update method and GetThumbnail dereference it.
       /// </summary>
       protected ImageStore_ViewModel parent;
       private bool isMuted;
       private uint displayImageID = 0;
       private int channelInput = 0;
       private bool isChecked = false;
       private bool isEnabled = false;
       private string displayValue;
       private bool isCapturedEnabled = false;

       private bool isEditChannel = false;
       /// <summary>
       /// Cleared whenever DisplayImageID changes. Set when a clip's bitmap is applied, either here
       /// in GetThumbnail or by ClipThumbnailModel's completion handler.
       /// </summary>
       public bool IsThumbnailUpdate = false;
       /// <summary>
       /// Starts as the NoThumb bitmap, so an output shows the placeholder before any update.
       /// </summary>
       private BitmapSource imageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
       private System.Windows.Media.Brush prgBorder;

       public abstract void SetImageID(uint id);
       /// <summary>
       /// Index is used directly in ImageStoreOutputList and ImageStoreInputList. The Update
       /// methods only check that the output list is non-empty, so Index must be a valid position
       /// in both lists.
       /// </summary>
       public int Index { get; protected set; }
       public bool IsCapturedEnabled
       {
           set
           {
               if (isCapturedEnabled != value)
               {
                   isCapturedEnabled = value;
                   OnPropertyChanged("IsCapturedEnabled");
                   if (!isCapturedEnabled)
                   {
                       // Turning capture off calls ResetEEMode, which switches an output in EE
                       // state back to Output on the device.
                       ResetEEMode();
                   }
               }
           }
           get { return isCapturedEnabled; }
       }
       public bool IsMuted
       {
          set
          {
             if (isMuted != value)
             {
                isMuted = value;
                OnPropertyChanged("IsMuted");
             }
          }
          get {return isMuted;}
       }
        public int ChannelInput
        {
            set
            {
                if (channelInput != value)
                {
                    channelInput = value;
                    OnPropertyChanged("ChannelInput");
                }
            }
            get { return channelInput; }
        }
        public bool IsChecked
        {
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
            get { return isChecked; }
        }

        public bool IsEnabled
        {
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
            get { return isEnabled; }
        }

        public bool IsEditChannel
        {
            set
            {
                if (isEditChannel != value)
                {
                    isEditChannel = value;
                    OnPropertyChanged("IsEditChannel");
                }
            }
            get { return isEditChannel; }
        }
        public string DisplayValue
        {
            set
            {
                if (displayValue != value)
                {
                    displayValue = value;
                    OnPropertyChanged("DisplayValue");
                }
            }

            get { return displayValue; }
        }

        public uint DisplayImageID
        {
            set
            {
                if (displayImageID != value)
                {
                    displayImageID = value;
                    // A new image ID marks the thumbnail as stale until a bitmap for it is
                    // applied.
                    IsThumbnailUpdate = false;
                    OnPropertyChanged("DisplayImageID");
                }
            }

            get { return displayImageID; }
        }

        public BitmapSource ImageSource
        {
            set
            {
                if (imageSource != value)
                {
                    imageSource = value;
                    OnPropertyChanged("ImageSource");
                }
            }

            get { return imageSource; }
         }

        public System.Windows.Media.Brush PrgBorder
        {
            set
            {
                if (prgBorder != value)
                {
                    prgBorder = value;
                    OnPropertyChanged("PrgBorder");
                }
            }
            get { return prgBorder; }
        }

        public void GetThumbnail(uint imageID)
        {
            // ID 0 means no image, so nothing is looked up. An ID with no matching clip also
            // leaves ImageSource unchanged.
            if (imageID != 0)
            {
                ClipThumbnailModel clip = parent.ClipList.Find(a => a.ImageID == imageID);
                if (clip != null)
                {
                    ImageSource = clip.BitMapSource;
                    IsThumbnailUpdate = true;
                }
            }
        }

        /// <summary>
        /// Update Thumbnail based on EE status
        /// </summary>
        public void UpdateThumbnailDisplay()
        {
            // Disabled outputs are skipped, which keeps the placeholder that UpdateChannelEnablity
            // set.
            if ((SystemResources.Frame.ImageStore.ImageStoreOutputList.Count > 0) && (IsEnabled))
            {
                // EE status will determine what to display

                IProperty displayImageIDProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].DisplayImageID;
                IProperty eeStatusProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].OutputStatus;
                if (displayImageIDProp.Property != null && eeStatusProp.Property != null)
                {
                    uint imgID = Convert.ToUInt32(displayImageIDProp.Property);
                    eOutputState eeStatus = (eOutputState)Enum.ToObject(typeof(eOutputState), eeStatusProp.Property);
                    DisplayImageID = imgID;
                    // Only IDs 1 to 8999 get text: 7 shows "0007", while 0 and anything above 8999
                    // show blank. IDs above 8999 are handled as cache items below.
                    DisplayValue = (imgID == 0 || imgID > 8999) ? string.Empty : imgID.ToString("0000");

                    //if Output, display imgID thumb
                    if (imgID > 0 && eeStatus == eOutputState.Output)
                    {
                        ClipThumbnailModel clip = parent.ClipList.Find(a => (a.ImageID == imgID));
                        ImageListItem ilItem = SystemResources.Frame.ImageStore.GetCacheItemByID(imgID);

                        // Clip thumbnails are used only for IDs up to 8999. Higher IDs found in
                        // the frame's cache show the generic cache bitmap.
                        if ((clip != null) && (imgID <= 8999))
                        {
                            ImageSource = clip.BitMapSource;
                            // The master output also publishes its image as the parent's ClipID,
                            // and each ClipThumbnailModel's IsChecked follows that value.
                            if (Index == parent.MasterIndex) parent.ClipID = DisplayImageID;
                        }
                        else if (ilItem != null && imgID > 8999)
                        {
                            ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/CacheThumb.png");
                        }
                        else
                        {
                            ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
                            // Only on the master output are DisplayImageID and the parent's ClipID
                            // reset to 0. Other outputs keep their ID and show NoThumb.
                            if (Index == parent.MasterIndex) parent.ClipID = DisplayImageID = 0;
                        }
                    }
                    // OTHER STATUS
                    else
                    {
                        // The input entry at the same Index supplies the record state. Recording
                        // in NonLoop or Timed mode shows RecThumb, and recording in Loop or
                        // DelayLine shows RecLoopThumb. Anything else, or a null property, shows
                        // NoThumb.
                        IProperty recordStatusProp = SystemResources.Frame.ImageStore.ImageStoreInputList[Index].RecordStatus;
                        IProperty recordTypeProp = SystemResources.Frame.ImageStore.ImageStoreInputList[Index].RecordModeType;

                        if (recordStatusProp.Property != null && recordTypeProp.Property != null)
                        {
                            eRecordStatus recordStatus = (eRecordStatus)Enum.ToObject(typeof(eRecordStatus), recordStatusProp.Property);
                            RecordModeTypeEnum recordMode = (RecordModeTypeEnum)Enum.ToObject(typeof(RecordModeTypeEnum), recordTypeProp.Property);

                            if (recordStatus == eRecordStatus.Recording && (recordMode == RecordModeTypeEnum.NonLoop || recordMode == RecordModeTypeEnum.Timed))
                                ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/RecThumb.png");
                            else if (recordStatus == eRecordStatus.Recording && (recordMode == RecordModeTypeEnum.Loop || recordMode == RecordModeTypeEnum.DelayLine))
                                ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/RecLoopThumb.png");
                            else
                                ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
                        }
                        else
                            ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
                    }
                }
            }
        }
        public void UpdateProgramBorder()
        {
            if (SystemResources.Frame.ImageStore.ImageStoreOutputList.Count > 0)
            {
                IProperty IsOnAirProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].SourceOnAir;
                // A null SourceOnAir is treated as off air.
                if (IsOnAirProp.Property != null && Convert.ToBoolean(IsOnAirProp.Property))
                {
                    PrgBorder = (System.Windows.Media.Brush)System.Windows.Application.Current.Resources["OnAirIndicationColor"];
                }
                else
                {
                    PrgBorder = (System.Windows.Media.Brush)System.Windows.Application.Current.Resources["SelectedButtonColor"];
                }
            }
        }

        public void UpdateChannelInput()
        {
            if (SystemResources.Frame.ImageStore.ImageStoreOutputList.Count > 0)
            {
                IProperty channelInputProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].Operation.ChannelInput;
                if (channelInputProp.Property != null)
                {
                    ChannelInput = Convert.ToInt32(channelInputProp.Property);
                    // Only the checked output writes its channel input to the parent's
                    // MasterInputIndex.
                    if(IsChecked)
                    {
                        parent.MasterInputIndex = ChannelInput;
                    }
                }
            }
        }

        public void UpdateChannelEnablity()
        {
            if (SystemResources.Frame.ImageStore.ImageStoreOutputList.Count > 0)
            {
                IProperty isEnabledProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].IsEnabled;
                if (isEnabledProp.Property != null)
                {
                    IsEnabled = Convert.ToBoolean(isEnabledProp.Property);
                    // Disabling clears the ID, the text and the thumbnail. Enabling restores
                    // nothing until the next UpdateThumbnailDisplay.
                    if (!IsEnabled)
                    {
                        DisplayImageID = 0;
                        DisplayValue = string.Empty;
                        ImageSource = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/NoThumb.png");
                    }
                }
            }
        }

        public void UpdateMutedProperty()
        {
            if (SystemResources.Frame.ImageStore.ImageStoreOutputList.Count > 0)
            {
                IProperty mutedProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].Mute;
                if (mutedProp.Property != null)
                {
                    IsMuted = Convert.ToBoolean(mutedProp.Property);
                }
            }
        }

        public void ResetEEMode()
        {
            if (SystemResources.Frame.ImageStore.ImageStoreOutputList.Count > 0)
            {
                IProperty eeProp = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index].OutputStatus;
                if (eeProp.Property != null)
                {
                    eOutputState eeState = (eOutputState)Enum.ToObject(typeof(eOutputState), eeProp.Property);

                    // Only EE is changed. The integer value of Output is written straight to the
                    // device property.
                    if (eeState == eOutputState.EE) //update EE back to Output
                    {
                        eeProp.Property = (int)eOutputState.Output;
                    }
                }
            }
        }
   }

   public class ImageStoreOuputModel : ImageStoreOuputItem
   {
       public ImageStoreOuputModel(int index, ImageStore_ViewModel parent)
       {
           Index = index;
           this.parent = parent;
           this.parent.PropertyChanged += OnParentPropertyChanged;
       }

       public override void SetImageID(uint id)
       {
           // DisplayImageID is not changed here. UpdateThumbnailDisplay reads it back from this
           // device property.
           ImageStoreOutput output = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index];
           if (output != null)
           {
               output.DisplayImageID.Property = id;
           }
       }

       #region Event Handler

       protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
       {
           if (e.PropertyName.Equals("MasterIndex"))
           {
               // The previous state is captured so the follow-up runs only when IsChecked changes
               // from false to true.
               var isCheckedWasFalse = !this.IsChecked;
               IsChecked = Index == parent.MasterIndex;
               if (IsChecked & isCheckedWasFalse)
               {
                   // A newly checked output refreshes input availability. If no input is acquired,
                   // turning capture off also resets EE through IsCapturedEnabled.
                   parent.UpdateInputAvailability();
                   if (!parent.IsInputAcquired) IsCapturedEnabled = false;
               }
           }
           else if (e.PropertyName.Equals("IsCaptured"))
           {
               if (IsChecked)
               {
                   // Only the checked output follows the parent's IsCaptured.
                   IsCapturedEnabled = parent.IsCaptured;
               }
           }

       }
       #endregion
   }
}
