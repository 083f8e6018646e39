/*
 * Binds a clip checkbox to the MuteDisable property of the image store output chosen by the parent
 * view's MasterIndex. SetValue writes that property and UpdateValue reads it back, each only while
 * IsValidImageStoreOuput holds.
 */
using System;

namespace MMS_Master.Pages.ImageStore.Image.Clips
{
    public class MuteDisableModel : ClipFeatureModel
    {
        public MuteDisableModel(ImageStore_Clips_ViewModel parent)
        {
            this.parent = parent;
            this.parent.ImageStoreView.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void SetValue()
        {
            if (IsValidImageStoreOuput)
            {
                // Stores the opposite of IsChecked in the device property.
                SystemResources.Frame.ImageStore.ImageStoreOutputList[this.parent.ImageStoreView.MasterIndex].MuteDisable.Property = !IsChecked;
            }
        }
        public override void UpdateValue()
        {
            if (IsValidImageStoreOuput)
            {
                Devices.IProperty property = SystemResources.Frame.ImageStore.ImageStoreOutputList[this.parent.ImageStoreView.MasterIndex].MuteDisable;
                // A null Property leaves IsChecked as it was; any other value goes through
                // Convert.ToBoolean.
                if (property.Property != null) IsChecked = Convert.ToBoolean(property.Property);
            }
        }
    }
}
