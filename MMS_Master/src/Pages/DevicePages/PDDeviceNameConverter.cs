using System;
using System.Globalization;
using System.Windows.Data;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// The shown name of an external device from its logical device name: the name itself, or
    /// "---" when it has none.
    /// </summary>
    public class PDDeviceNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string name = value != null ? value.ToString() : string.Empty;
            return string.IsNullOrEmpty(name) ? "---" : name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
