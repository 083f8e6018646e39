/*
 * Compares the text of a bound value with the ConverterParameter text and reports a match as true;
 * rejected input and errors leave the target unchanged, and nothing flows back.
 */
using System;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    public class MasterParameterGroupConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    String data = value.ToString();
                    // String.Equals compares ordinally and case-sensitively; a null parameter
                    // throws here and the catch returns Binding.DoNothing.
                    String param = parameter.ToString();

                    if (param.Equals(data))
                    {
                        return true;
                    }
                    else
                        return false;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
