using System;
using System.Windows.Data;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// The inverse of a boolean, both ways; a value that is not a boolean passes through.
    /// </summary>
    public class TypeInverseBoolenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value is bool) ? (object)!(bool)value : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
