/*
 * Converts a numeric pattern value into a bool that says whether it equals the index passed as the
 * converter parameter, for example value 3 with parameter "3" gives true. Invalid values, and
 * inputs that fail Int16 conversion such as 40000, leave the target unchanged. ConvertBack never
 * writes back, so the binding acts one-way.
 */
using System;
using System.Windows.Data;

namespace MMS_Master.Pages
{
    public class WipePatternConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    Int16 pattern = System.Convert.ToInt16(value);
                    Int16 myIndex = System.Convert.ToInt16(parameter);
                    if (myIndex.Equals(pattern))
                        return true;
                    else
                        return false;
                }

                return Binding.DoNothing;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
