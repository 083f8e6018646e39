/*
 * Defines the abstract base for image store area view models: a display name, the ImageStoreArea
 * key, and an optional ImageStore_ViewModel. It also defines a stills branch with four
 * change-notifying properties and an empty clips branch. Each setter stores a value and raises
 * OnPropertyChanged with the property's name only when the value differs. Assigning the same value
 * again therefore raises nothing.
 */
using SharedEnums;
using UIShared.ViewModel;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.ImageStore.Image
{
    public abstract class ImageStoreBaseAreaViewModel : PageModelBase
    {
        #region Properties
        public abstract string Name { get; }
        /// <summary>
        /// TabContentManager uses this key to pick the viewer and controller content shown for the
        /// area.
        /// </summary>
        public abstract ImageStoreArea AreaType { get; }

        /// <summary>
        /// Image store view for the selected area
        /// </summary>
        public ImageStore_ViewModel ImageStoreView { get; protected set; }
        #endregion
    }

    public abstract class StillStoreBaseAreaViewModel : ImageStoreBaseAreaViewModel
    {
        #region Properties
        
        /// <summary>
        /// Starts at 0, so setting ImageID to 0 on a fresh instance raises no change.
        /// </summary>
        private uint imageId = 0;
        private bool isLocked = false;
        private bool isAutoLoad = false;
        private bool isCaptured = false;

        public bool IsAutoLoad
        {
            get { return isAutoLoad; }
            set
            {
                if (isAutoLoad != value)
                {
                    isAutoLoad = value;
                    OnPropertyChanged("IsAutoLoad");
                }
            }
        }
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }
        public bool IsCaptured
        {
            get { return isCaptured; }
            set
            {
                if (isCaptured != value)
                {
                    isCaptured = value;
                    OnPropertyChanged("IsCaptured");
                }
            }
        }
        /// <summary>
        /// ImageID is unsigned, so IDs range from 0 to 4,294,967,295.
        /// </summary>
        public uint ImageID
        {
            get { return imageId; }
            set
            {
                if (imageId != value)
                {
                    imageId = value;
                    OnPropertyChanged("ImageID");
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Adds no members; clip area view models rely only on the base contract.
    /// </summary>
    public abstract class ClipStoreBaseAreaViewModel : ImageStoreBaseAreaViewModel
    {
        
    }
}
