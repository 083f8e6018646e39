using System.ComponentModel;
using MMS_Master.Pages.DevicePages;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image.Clips
{
    /// <summary>
    /// A timecode the clip pages show and edit with the timecode keypad: SetValue takes the typed
    /// text (empty clears), UpdateValue re-reads the device.
    /// </summary>
    public abstract class TimeCodeBaseModel : ModelBase
    {
        private string timeCode = string.Empty;

        public string TimeCode
        {
            get { return timeCode; }
            set { if (timeCode != value) { timeCode = value; OnPropertyChanged("TimeCode"); } }
        }

        public abstract void SetValue(string value);

        public abstract void UpdateValue();

        /// <summary>
        /// A new selected output is read again.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MasterIndex")
                UpdateValue();
        }

        /// <summary>
        /// Timecode text to the device's field count.
        /// </summary>
        public static uint GetTimeCodeFromString(string value, int videoFrameRate, bool isSlowProgressive)
        {
            return TimeCodeConverter.GetTimeCodeFromString(value, videoFrameRate, isSlowProgressive);
        }

        /// <summary>
        /// A device position, counted in fields, as timecode text.
        /// </summary>
        public static string GetCurrTimeCodeDisplay(int fields, int videoFrameRate, bool isProgressive, bool isSlowProgressive)
        {
            return TimeCodeConverter.GetTimeCodeString((uint)System.Math.Max(0, fields), videoFrameRate, "", isSlowProgressive);
        }

        /// <summary>
        /// A clip length as timecode text. Progressive rates count one unit per frame, the others
        /// count fields.
        /// </summary>
        public static string GetNormalTimeCodeDisplay(int length, int videoFrameRate, bool isProgressive, bool isSlowProgressive)
        {
            uint fields = (uint)System.Math.Max(0, length);
            if (isProgressive)
                fields *= 2;
            return TimeCodeConverter.GetTimeCodeString(fields, videoFrameRate, "", isSlowProgressive);
        }
    }

    /// <summary>
    /// A play speed the clip pages edit with the speed keypad.
    /// </summary>
    public abstract class VarSpeedBaseModel : ModelBase
    {
        public abstract void SetValue(string value);
    }
}
