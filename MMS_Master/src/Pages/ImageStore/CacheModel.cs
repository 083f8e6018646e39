/*
 * Holds one image entry's display fields as strings, plus an eImageState value. Each setter stores
 * a new value and calls OnPropertyChanged with the property's name only when the value actually
 * differs. The numeric ID is fixed at construction and shown through ImageID as a zero-padded
 * string.
 */
using UIShared.ViewModel;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    public class CacheModel : ModelBase
    {
        private string imageName;
        private string imageType;
        private string imageLength;
        private string imageLineRate;
        private string hasContent;
        private eImageState state;

        /// <summary>
        /// Assigned only by the constructor, so an entry's identity cannot change after creation.
        /// </summary>
        public uint ID { get; private set; }
     

        public string ImageID
        {
            get
            {
                // Zero yields an empty ImageID. Otherwise "0000" pads to at least four digits
                // without truncating: 7 gives "0007" and 12345 gives "12345".
                if (ID == 0U)
                    return string.Empty;
                else
                    return ID.ToString("0000");
            }
        }

        public CacheModel(uint id)
        {
            ID = id;
        }

        public string ImageName
        {
            get { return imageName; }
            set
            {
                // String comparison is by value, so assigning an equal string, or null over null,
                // raises no notification.
                if (imageName != value)
                {
                    imageName = value;
                    OnPropertyChanged("ImageName");
                }
            }
        }

        public string ImageType
        {
            get { return imageType; }
            set
            {
                if (imageType != value)
                {
                    imageType = value;
                    OnPropertyChanged("ImageType");
                }
            }
        }

        public string ImageLength
        {
            get { return imageLength; }
            set
            {
                if (imageLength != value)
                {
                    imageLength = value;
                    OnPropertyChanged("ImageLength");
                }
            }
        }

        public string ImageLineRate
        {
            get { return imageLineRate; }
            set
            {
                if (imageLineRate != value)
                {
                    imageLineRate = value;
                    OnPropertyChanged("ImageLineRate");
                }
            }
        }

        public string HasContent
        {
            get { return hasContent; }
            set
            {
                if (hasContent != value)
                {
                    hasContent = value;
                    OnPropertyChanged("HasContent");
                }
            }
        }

        public eImageState State
        {
            get { return state; }
            set
            {
                // Enum values compare by value, so reassigning the current state raises no
                // notification.
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged("State");
                }
            }
        }
    }
}
