/*
 * Ties a clip checkbox to the MuteEnable property of the image store output at the parent view's
 * MasterIndex. SetValue pushes the checkbox state out and UpdateValue pulls the device value in,
 * both guarded by IsValidImageStoreOuput.
 */
using System;

namespace MMS_Master.Pages.ImageStore.Image.Clips
{
    public class MuteEnableModel : ClipFeatureModel
    {
        public MuteEnableModel(ImageStore_Clips_ViewModel parent)
        {
            this.parent = parent;
            this.parent.ImageStoreView.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void SetValue()
        {
            if (IsValidImageStoreOuput)
            {
                // The value written is the negation of IsChecked.
                SystemResources.Frame.ImageStore.ImageStoreOutputList[this.parent.ImageStoreView.MasterIndex].MuteEnable.Property = !IsChecked;
            }
        }
        public override void UpdateValue()
        {
            if (IsValidImageStoreOuput)
            {
                Devices.IProperty property = SystemResources.Frame.ImageStore.ImageStoreOutputList[this.parent.ImageStoreView.MasterIndex].MuteEnable;
                // IsChecked changes only when the device has a non-null Property, converted with
                // Convert.ToBoolean.
                if (property.Property != null) IsChecked = Convert.ToBoolean(property.Property);
            }
        }
    }
}
