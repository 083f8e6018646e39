using System;
using System.ComponentModel;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class NormalizeOnEditModel : ModelBase
    {
        ImageStore_ViewModel parent;
        public bool NormalizeOnEditValue
        {
            get { return _normalizeOnEditValue; }
            set 
            {
                if (_normalizeOnEditValue != value)
                {
                    _normalizeOnEditValue = value;
                    OnPropertyChanged("NormalizeOnEditValue");
                }
            }
        }
        bool _normalizeOnEditValue = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalizeOnEditModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Update the Normalize on Edit value of the currently selected image store output.
        /// </summary>
        public void UpdateNormalizeOnEdit()
        {
            // Check to see if the master index is out of range
            if (parent.MasterIndex >= 0 && parent.MasterIndex < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput)
            {
                // Writes the shown value to the device setting;
                // the shown value is only re-read when ClipID changes.
                SystemResources.Frame.StillStore.NormalizeImageOnEdit.Property = NormalizeOnEditValue;
            }
        }
        void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a ClipID change on the parent triggers a re-read; other parent properties leave
            // the switch as it is.
            if (e.PropertyName.Equals("ClipID"))
            {
                UpdateNormalizeOnEditButton();
            }
        }
        public void UpdateNormalizeOnEditButton()
        {
            // A null device value converts to false.
            NormalizeOnEditValue = Convert.ToBoolean(SystemResources.Frame.StillStore.NormalizeImageOnEdit.Property);
        }
    }
}
