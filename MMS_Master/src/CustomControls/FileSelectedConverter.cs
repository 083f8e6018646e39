/*
 * Multi-binding converter that reports whether a file name in values[0] appears in a list of
 * selected names in values[1]; an optional third value forces false when it converts to false, and
 * inputs rejected by Converters.IsValueValid yield Binding.DoNothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;  
using System.Globalization;

using LogNut;
using System.Windows.Controls;
using MMS_Master.Pages;
using System.Windows;

namespace MMS_Master.CustomControls
{
    public class FileSelectedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Count() >= 3 && !System.Convert.ToBoolean(values[2]))
                {
                    return false;
                }
                if (Converters.IsValueValid(values))
                {
                    string fileName = values[0].ToString();
                    IList<string> selectedItems = values[1] as IList<string>;

                    // The match is exact and case-sensitive; if values[1] is not an IList<string>,
                    // the loop throws, the error is logged and Binding.DoNothing is returned.
                    foreach (string name in selectedItems)
                    {
                        if (fileName.Equals(name))
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
