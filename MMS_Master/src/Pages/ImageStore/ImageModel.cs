/*
 * Holds the display state of one image slot for data binding: a fixed numeric ID plus name, type,
 * length, line rate, content flag and state. Each setter raises a change notice through
 * ModelBase.OnPropertyChanged only when the value actually differs. Repeated assignments of the
 * same value therefore do not refresh bound views.
 */
using System.Windows;
using UIShared.ViewModel;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    public class ImageModel : ModelBase
    {
        eImageState state;
        string imageName;
        string imageType;
        string imageLength;
        string imageLineRate;
        string hasContent;
        ImageStoreLibrary_ViewModel parent;

        /// <summary>
        /// Set once in the constructor. ImageID is derived from it and raises no change notice of
        /// its own.
        /// </summary>
        public uint ID
        {
            get;
            private set;
        }

        public string ImageID
        {
            get
            {
                // ID 0 shows as an empty string. Any other ID is padded to four digits, so 7 shows
                // as "0007".
                if (ID == 0)
                    return string.Empty;
                else
                    return ID.ToString("0000");
            }
        }

        /// <summary>
        /// Keeps a reference to the owning library view model. All text fields start null and State
        /// starts at the enum's zero value.
        /// </summary>
        public ImageModel(uint id, ImageStoreLibrary_ViewModel parent)
        {
            ID = id;
            this.parent = parent;
        }

        public string ImageName
        {
            get
            {
                return imageName;
            }
            set
            {
                if (imageName != value)
                {
                    imageName = value;
                    this.OnPropertyChanged("ImageName");
                }
            }
        }

        public string ImageType
        {
            get
            {
                return imageType;
            }
            set
            {
                if (imageType != value)
                {
                    imageType = value;
                    this.OnPropertyChanged("ImageType");
                }
            }
        }

        public string ImageLength
        {
            get
            {
                return imageLength;
            }
            set
            {
                if (imageLength != value)
                {
                    imageLength = value;
                    this.OnPropertyChanged("ImageLength");
                }
            }
        }

        public string ImageLineRate
        {
            get
            {
                return imageLineRate;
            }
            set
            {
                if (imageLineRate != value)
                {
                    imageLineRate = value;
                    this.OnPropertyChanged("ImageLineRate");
                }
            }
        }

        /// <summary>
        /// Content presence is kept as text, not a bool, and compared as a string.
        /// </summary>
        public string HasContent
        {
            get
            {
                return hasContent;
            }
            set
            {
                if (hasContent != value)
                {
                    hasContent = value;
                    this.OnPropertyChanged("HasContent");
                }
            }
        }

        public eImageState State
        {
            get
            {
                return state;
            }
            set
            {
                if (state != value)
                {
                    state = value;
                    this.OnPropertyChanged("State");
                }
            }
        }
    }
}
