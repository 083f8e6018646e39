/*
 * Mirrors the CaptureVideo setting of the image store input at the parent view's MasterIndex as a
 * check state. SetValue pushes the value out and UpdateValue pulls it back in, both only when the
 * input is valid.
 */
using Devices;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    public class VideoModel : ImageFeatureModel
    {
        public VideoModel(ImageStore_ImageStill_ViewModel parent)
        {
            this.parent = parent;
            // Lets the inherited handler react to the parent view's property changes.
            this.parent.ImageStoreView.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetValue()
        {
            if(IsValidImageStoreInput)
            {
                var property = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].CaptureVideo;
                // Writes the inverse of IsChecked, so true becomes false and false becomes true.
                property.Property = !IsChecked;
            }
        }

        public override void UpdateValue()
        {
            if(IsValidImageStoreInput)
            {
                var property = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].CaptureVideo;

                // Skips conversion when no value is set, keeping the current check state.
                if(property.Property != null)
                {
                    IsChecked = System.Convert.ToBoolean(property.Property);
                }
            }
        }
    }
}
