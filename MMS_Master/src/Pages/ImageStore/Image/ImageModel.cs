/*
 * Abstract base for image entries, holding the ID, name, length, duration text, icon and selection
 * and enabled flags. Each setter raises PropertyChanged only when the value actually changes.
 * ImageNumber is derived from ImageID, so ImageID's setter notifies both. UpdateDurationText turns
 * a raw field count into display text according to the line rate. GetImageIcon maps a component
 * set to a pooled bitmap without changing any state.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using MMS_Master.Pages;
using MMS_Master.Pages.ImageStore.Image;
using MMS_Master.Pages.ImageStore.Image.Clips;
using SharedEnums;
using UIShared.UIResources;
using UIShared.ViewModel;


namespace MMS_Master.Pages.ImageStore.Image
{
   public abstract class ImageModel : ModelBase
   {
       private uint imageID = 0;
       private int clipLength = 0;
       private uint itemHandle = 0;
       private string duration;
       private string imageName;
       private ImageSource icon = null;
       private float numberField = 0;
       private bool isChecked = false;
       private bool isSingleFrame = false;

       private bool _isEnabled = false;

       public uint ImageID
       {
          set
          {
             if (imageID != value)
             {
                imageID = value;
                OnPropertyChanged("ImageID");
                // ImageNumber has no field or setter, so this notification is the only way
                // bindings see it change.
                OnPropertyChanged("ImageNumber");
             }
          }
          get { return imageID; }
       }

       public ImageSource Icon
       {
          set
          {
             if (icon != value)
             {
                icon = value;
                OnPropertyChanged("Icon");
             }
          }
          get { return icon; }
       }

        public string ImageNumber
        {
            // Pads to at least four digits: ID 42 gives "0042", and 12345 stays "12345".
            get { return ImageID.ToString("0000"); }
        }

        public string ImageName
        {
            set
            {
                if (imageName != value)
                {
                    imageName = value;
                    OnPropertyChanged("ImageName");
                }
            }
            get { return imageName; }
        }

       public int ClipLength
       {
          set
          {
             if (clipLength != value)
             {
                clipLength = value;
                OnPropertyChanged("ClipLength");
             }
          }

          get { return clipLength; }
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

        public uint ItemHandle
        {
            set
            {
                if (itemHandle != value)
                {
                    itemHandle = value;
                    OnPropertyChanged("ItemHandle");
                }
            }
            get { return itemHandle; }
        }

        public float NumberOfField
        {
            // Set without a change notification. UpdateDurationText stores the raw field count
            // here.
            set { numberField = value; }
            get { return numberField; }
        }

        public bool IsSingleFrame
        {
            set
            {
                if (isSingleFrame != value)
                {
                    isSingleFrame = value;
                    OnPropertyChanged("IsSingleFrame");
                }
            }
            get { return isSingleFrame; }
        }

        public string Duration
        {
            set 
            { 
                if (duration != value)
                {
                    duration = value; 
                    OnPropertyChanged("Duration");
                }
            }
            get { return duration; }
        }

        public void UpdateDurationText(int clipLength, eRefType imageLineRate)
        {
            // The unconverted count is kept, whatever the line rate.
            NumberOfField = clipLength;
            int actualLength = clipLength;

            // At 50, 40 and 30 Hz the count is used as it is. Every other rate halves it with
            // integer division, so 8 becomes 4 and 3 becomes 1.
            switch (imageLineRate)
            {
                case eRefType.HZ50:
                case eRefType.HZ40:
                case eRefType.HZ30:
                    break;
                default:
                    actualLength = clipLength / 2;
                    break;
            }

            // An actual length of exactly 1 counts as a single frame. That is a count of 1 at 50,
            // 40 or 30 Hz, or a count of 2 or 3 at other rates, and it shows "---" instead of a
            // timecode.
            if (actualLength == 1)
            {
                Duration = "---";
                IsSingleFrame = true;
            }
            else
            {
                // The timecode uses the unhalved clipLength and the current video frame rate
                // settings, not the imageLineRate argument.
                Duration = MMS_Master.Pages.ImageStore.Image.Clips.TimeCodeBaseModel.GetNormalTimeCodeDisplay(clipLength, Convert.ToInt32(PageHelper.GetVideoFrameRate()), PageHelper.IsVideoFrameRateProgressive(), PageHelper.IsVideoFrameRateSlowProgressive());
                IsSingleFrame = false;
            }
        }
        public ImageSource GetImageIcon(eImageComponents imageComponents)
        {
            // Stays null for component values the switch does not list, and the method returns it
            // as null.
            ImageSource imageSource = null;
            string iconPath = string.Empty;
            switch (imageComponents)
            {
                case eImageComponents.VideoAudioMatteKey: iconPath = "Bitmaps/AllStreams.png"; break;
                case eImageComponents.AudioOnly: iconPath = "Bitmaps/AudioOnly.png"; break;
                case eImageComponents.VideoAndAudioKey: iconPath = "Bitmaps/AudioVideo.png"; break;
                case eImageComponents.VideoAndMatteKey: iconPath = "Bitmaps/VideoAndKey.png"; break;
                case eImageComponents.VideoOnly: iconPath = "Bitmaps/VideoOnly.png"; break;
            }

            if(!string.IsNullOrEmpty(iconPath)) imageSource = BitmapImagePool.Instance.GetBitmapResource(iconPath);
            
            return imageSource;
        }

        public bool IsEnabled { 
            get { return _isEnabled; }
            set
            {
                if (value == _isEnabled) return;
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

   }
}
