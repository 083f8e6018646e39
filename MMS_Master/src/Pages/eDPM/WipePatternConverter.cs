/*
 * Converts a bound numeric state into true when it equals the converter parameter and false
 * otherwise. It is one-way: ConvertBack never writes back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    public class WipePatternConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    Int16 state = System.Convert.ToInt16(value);
                    // Both the value and the parameter are converted to Int16. A number outside
                    // that range throws and is logged, and the binding then gets
                    // Binding.DoNothing.
                    Int16 checkTo = System.Convert.ToInt16(parameter);

                    return checkTo.Equals(state);
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
