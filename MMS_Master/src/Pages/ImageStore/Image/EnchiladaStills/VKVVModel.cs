/*
 * Keeps a checkbox for the video key mode in step with the frame's image store, for the output at
 * the parent view's MasterIndex. UpdateValue reads the mode into the box and SetValue writes it
 * back.
 */
using System;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills {
    public class VKVVModel : ImageFeatureModel {
        public VKVVModel(ImageStore_ImageStill_ViewModel parent) {
            this.parent = parent;
            this.parent.ImageStoreView.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetValue() {
            if (IsValidImageStoreOuput) {
                SystemResources.Frame.ImageStore
                    .ImageStoreOutputList[parent.ImageStoreView.MasterIndex]
                    .VideoKeyMode.Property = !IsChecked;
            }
        }

        public override void UpdateValue() {
            // Both methods act only on a valid output, and a null stored mode leaves IsChecked
            // unchanged.
            if (IsValidImageStoreOuput) {
                var videoKeyMode = SystemResources.Frame.ImageStore
                    .ImageStoreOutputList[parent.ImageStoreView.MasterIndex].VideoKeyMode;

                if (videoKeyMode.Property != null) {
                    IsChecked = Convert.ToBoolean(videoKeyMode.Property);
                }
            }
        }
    }
}
