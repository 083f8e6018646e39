/*
 * Maps four bound values to one of three state strings for a WPF multi-binding. The result is
 * "NotAssigned" unless the flag in values[1] is true and the string in values[0] is non-empty.
 * Otherwise it is "Master" when values[0] equals values[2] plus the one-based index from
 * values[3], and "Assigned" when it does not. Rejected input or a thrown exception gives
 * Binding.DoNothing, and exceptions are logged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class ValueOnlyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    string value1 = values[0] as string;
                    bool value2 = System.Convert.ToBoolean(values[1]);
                    string value3 = values[2] as string;
                    int value4 = System.Convert.ToInt32(values[3]);

                    // The key is built as in IsCheckedOnlyConverter: values[2] "B" with values[3]
                    // 1 gives "B2", so values[0] "B2" with a true flag yields "Master".
                    value3 += (value4 + 1).ToString();
                    if((value2) && !(string.IsNullOrEmpty(value1)))
                    {
                        if (value3.Equals(value1))
                        {
                            return "Master";
                        }
                        else
                        {
                            return "Assigned";
                        }
                    }
                    else
                    {
                        return "NotAssigned";
                    }
                    
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// The binding is one-way, so nothing is written back to the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
