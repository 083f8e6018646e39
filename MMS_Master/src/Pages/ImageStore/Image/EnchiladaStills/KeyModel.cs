/*
 * Mirrors the CaptureKey setting of the image store input chosen by the parent view's MasterIndex
 * as a check state. SetValue writes to that setting and UpdateValue reads it back into IsChecked,
 * both only for a valid input.
 */
using Devices;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    public class KeyModel : ImageFeatureModel
    {
        public KeyModel(ImageStore_ImageStill_ViewModel parent)
        {
            this.parent = parent;
            // Hooks the inherited handler to each property change the parent view raises.
            this.parent.ImageStoreView.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetValue()
        {
            if(IsValidImageStoreInput)
            {
                var property = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].CaptureKey;
                // Stores the opposite of IsChecked: checked stores false, unchecked stores true.
                property.Property = !IsChecked;
            }
        }

        public override void UpdateValue()
        {
            if(IsValidImageStoreInput)
            {
                var property = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].CaptureKey;

                // A null setting leaves IsChecked at its previous value.
                if(property.Property != null)
                {
                    IsChecked = System.Convert.ToBoolean(property.Property);
                }
            }
        }
    }
}
