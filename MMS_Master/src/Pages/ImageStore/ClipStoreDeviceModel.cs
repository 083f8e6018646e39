using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// One clip store channel as the playback page shows it: the external device index (28 to
    /// 31), the engine source the channel feeds, and the tally color of that source.
    /// </summary>
    public class ClipStoreDeviceModel : ModelBase
    {
        private ushort deviceID;
        private Brush programBrush;

        public ClipStoreDeviceModel(int deviceIndex, ImageStorePlayBackModel parent)
        {
            DeviceIndex = deviceIndex;
            Parent = parent;
        }

        public int DeviceIndex { get; private set; }

        public ImageStorePlayBackModel Parent { get; private set; }

        public ushort DeviceID
        {
            get { return deviceID; }
            set
            {
                if (deviceID != value)
                {
                    deviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        public Brush ProgramBrush
        {
            get { return programBrush; }
            set
            {
                if (programBrush != value)
                {
                    programBrush = value;
                    OnPropertyChanged("ProgramBrush");
                }
            }
        }
    }

    /// <summary>
    /// Values: the master channel's RecordEnable, LoadedClipName and CurrentFolder, then the same
    /// three for CS1 to CS4. Gives false (disable) when the master channel is record enabled, or
    /// when another record-enabled channel has the master's clip (same folder and name) loaded;
    /// true otherwise.
    /// </summary>
    public class DisableIfRecordEnableIsTrueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (System.Convert.ToBoolean(values[0]))
                return false;

            string masterClip = System.Convert.ToString(values[1]);
            string masterFolder = System.Convert.ToString(values[2]);
            if (string.IsNullOrWhiteSpace(masterClip))
                return true;

            for (int i = 3; i + 2 < values.Length; i += 3)
            {
                if (System.Convert.ToBoolean(values[i]) &&
                    System.Convert.ToString(values[i + 1]) == masterClip &&
                    System.Convert.ToString(values[i + 2]) == masterFolder)
                {
                    return false;
                }
            }
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
