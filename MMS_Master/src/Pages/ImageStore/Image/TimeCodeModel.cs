/*
 * Keeps a timecode shown for the image store output picked by the parent's MasterIndex, and writes
 * an edited timecode string back to that output's current-timecode field. Text is converted to a
 * count using the current video frame rate and slow-progressive flag; the display also uses the
 * progressive flag.
 */
using System;
using MMS_Master.Pages.ImageStore.Image.Clips;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class TimeCodeModel : TimeCodeBaseModel
    {
        ImageStore_ViewModel parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TimeCodeModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Sets the playback current timecode
        /// </summary>
        /// <param name="value"></param>
        public override void SetValue(string value)
        {
            // Convert the string to a UInt32 CurrTimecode
            UInt32 currTimecode = GetTimeCodeFromString(value, Convert.ToInt32(PageHelper.GetVideoFrameRate()),
                PageHelper.IsVideoFrameRateSlowProgressive());

            SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex].CurrTimeCodeField.Property = currTimecode;
        }

        /// <summary>
        /// Updates the timecode value.
        /// </summary>
        public override void UpdateValue()
        {
            // A MasterIndex of -1 or at least NumberOfImageStoreOutput skips the lookup, so the
            // previous TimeCode stays shown.
            if (parent.MasterIndex >= 0 && parent.MasterIndex < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput)
            {
                Devices.ImageStore.ImageStoreOutput output = SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex];
                // A missing output or an unset timecode field also leaves TimeCode unchanged.
                if (output != null && output.CurrTimeCodeField.Property != null)
                {
                    // The stored value is formatted with the frame rate read now, so a rate change
                    // alters how the same stored count is shown.
                    TimeCode = GetCurrTimeCodeDisplay(Convert.ToInt32(output.CurrTimeCodeField.Property),
                        Convert.ToInt32(PageHelper.GetVideoFrameRate()),
                        PageHelper.IsVideoFrameRateProgressive(),
                        PageHelper.IsVideoFrameRateSlowProgressive());
                }
            }
        }
    }
}
