/*
 * Decides for a WPF multi-binding whether a key, built from the string in values[2] plus the
 * one-based form of the integer in values[3], equals the string in values[1], and returns true or
 * false. When Converters.IsValueValid rejects the array, or any conversion throws, it returns
 * Binding.DoNothing so the target keeps its current value; exceptions are logged first.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class IsCheckedOnlyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    string value1 = values[1] as string;
                    string value2 = values[2] as string;
                    int value3 = System.Convert.ToInt32(values[3]);

                    // The index is made one-based before appending, so "A" with 2 gives "A3", and
                    // a null values[2] gives just "3".
                    value2 += (value3 + 1).ToString();
                    if (value2.Equals(value1))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }catch(Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

    }
}
