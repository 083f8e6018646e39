/*
 * Keeps a checkbox for the audio mute setting in step with the frame's image store, for the output
 * that the parent view's MasterIndex selects. UpdateValue copies the stored flag into IsChecked,
 * and it enables the box only when the clip shown on that output is not a single frame. SetValue
 * writes the box back to the store.
 */
using System;
using System.Linq;
using Devices.ImageStore;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills {
    public class AudioMuteModel : ImageFeatureModel {
        public AudioMuteModel(ImageStore_ImageStill_ViewModel parent) {
            this.parent = parent;
            // Routes the parent view's property changes to the base class handler.
            this.parent.ImageStoreView.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetValue() {
            if (IsValidImageStoreOuput) {
                SystemResources.Frame.ImageStore
                    .ImageStoreOutputList[parent.ImageStoreView.MasterIndex]
                    .AudioMuteEnable.Property = !IsChecked;
            }
        }

        public override void UpdateValue() {
            if (IsValidImageStoreOuput) {
                var audioMuteEnable =
                    SystemResources.Frame.ImageStore
                        .ImageStoreOutputList[parent.ImageStoreView.MasterIndex]
                        .AudioMuteEnable;

                // A null stored value leaves IsChecked as it was, rather than being converted.
                if (audioMuteEnable.Property != null) {
                    IsChecked = Convert.ToBoolean(audioMuteEnable.Property);
                }

                var imageStoreOutput = SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex];

                if (imageStoreOutput != null) {
                    var displayimageId = imageStoreOutput.DisplayImageID;

                    if (displayimageId.Property != null ){
                        uint imageID = Convert.ToUInt32(displayimageId.Property);

                        // Takes the first clip whose ImageID matches the displayed ID. If no clip
                        // matches, IsEnabled keeps its previous value.
                        var clip = parent.ImageStoreView.ClipList.ToList()
                            .Find(a => a.ImageID == imageID);
                        
                        if (clip != null) {
                            IsEnabled = !clip.IsSingleFrame;
                        }
                    }
                }
            }
        }
    }
}
