/*
 * Drives the key offset knob in the image store panel, in the same way as the audio offset knob.
 * Subscribing to the parent's PropertyChanged in the constructor makes MasterIndex or ClipID
 * changes re-run UpdateKnobDisplay. That sets the title and range, then shows the knob for a
 * key-bearing clip or a delay-line recording that includes keys. UpdateKnobValue then binds it to
 * the selected output's ImageStoreKeyOffset property.
 */
using System;
using System.Linq;
using System.Windows;
using MMS_Master.Localization;
using System.ComponentModel;
using MMS_Master.Pages.ImageStore;
using LogNut;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// The model for the key offset knob on the right panel.
    /// </summary>
    public class KeyOffsetKnobModel : KnobBaseModel
    {
        protected ImageStore_ViewModel parent;

        /// <summary>
        /// MasterIndex must lie in [0, NumberOfImageStoreOutput) before ImageStoreOutputList is
        /// indexed with it.
        /// </summary>
        public bool IsValidImageStoreOuput
        {
            get
            {
                if (parent.MasterIndex >= 0 && parent.MasterIndex < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput)
                    return true;
                else
                    return false;
 
            }
        }

        public KeyOffsetKnobModel(ImageStore_ViewModel vm)
            : base(vm)
        {
            parent = vm;

            parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public void UpdateKnobDisplay()
        {
            // Updates the panel's KeyOffset knob, not fields of this instance.
            KnobBaseModel model = parent.KnobPanel.KeyOffset;
            model.Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/KeyOffset").InnerText;
            model.Interval = 1;
            model.ValueMax = Int32.MaxValue;
            model.ValueMin = Int32.MinValue;

            bool removable = false;
            if ((parent.ClipID != 0))
            {
                ClipThumbnailModel clip = parent.ClipList.Find(a => a.ImageID == parent.ClipID);
                if (clip != null)
                {
                    // An icon whose text contains "Key" or "AllStreams" marks the clip as having a
                    // key stream; with no clip selected (ClipID 0) or no match in ClipList this
                    // stays false.
                    if (clip.Icon.ToString().Contains("Key") || clip.Icon.ToString().Contains("AllStreams"))
                        removable = true;
                }
            }

            // For the delay line case, we want the parameter enabled while recording.
            // Key offset knob
            if (removable ||
                parent.IsRecording && parent.RecordControl.RecordModeType == Convert.ToInt32(RecordModeTypeEnum.DelayLine) && parent.RecordElements.Value1.Contains("K"))
            {
                model.Visibility = Visibility.Visible;
                // The value is refreshed only for a visible knob; collapsing it leaves KnobValue
                // untouched.
                UpdateKnobValue();
            }
            else
                model.Visibility = Visibility.Collapsed;
        }

        public void UpdateKnobValue()
        {
            if (IsValidImageStoreOuput)
            {
                KnobBaseModel model = parent.KnobPanel.KeyOffset;
                // Prop takes the property even when it is null, while KnobValue changes only when
                // it is not, so a null keeps the old value and just logs.
                model.Prop = SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex].ImageStoreKeyOffset;

                if (SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex].ImageStoreKeyOffset != null)
                {
                    model.KnobValue = Convert.ToInt32(SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex].ImageStoreKeyOffset.Property);
                }
                else
                {
                    LogManager.LogDebug("MMS_Master.Pages.ImageStore.Image.KeyOffsetKnobModel::UpdateKnobValue - " +
                        "IsValidImageStoreOuput = true, this.parent.MasterIndex " + parent.MasterIndex + 
                        ", SystemResources.Frame.ImageStore.ImageStoreOutputList[this.parent.MasterIndex].ImageStoreKeyOffset = " +
                        SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex].ImageStoreKeyOffset);
                }
            }
            else
            {
                // An out-of-range MasterIndex leaves Prop and KnobValue as they were and only logs
                // the index and output count.
                LogManager.LogDebug("MMS_Master.Pages.ImageStore.Image.KeyOffsetKnobModel::UpdateKnobValue - " +
                        "IsValidImageStoreOuput = false, this.parent.MasterIndex " + parent.MasterIndex +
                        ", SystemResources.Frame.ImageStore.NumberOfImageStoreOutput = " +
                        SystemResources.Frame.ImageStore.NumberOfImageStoreOutput);
            }
        }

        /// <summary>
        /// Both MasterIndex and ClipID feed the visibility and value decisions, so either change
        /// triggers a full redisplay.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterIndex"))
            {
                UpdateKnobDisplay();
            }
            if (e.PropertyName.Equals("ClipID"))
            {
                UpdateKnobDisplay();
            }
        }
    }
}
