/*
 * Turns a bool into a wrap-panel child width: true gives 425.0 and false gives 353.0, both
 * returned as double. Text such as "True" also converts; other text throws, is logged and gives
 * Binding.DoNothing, as do rejected values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using LogNut;
using CplClient;
using MMS_Master.Localization;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class VirtualizingWrapPanelChildWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {           
            try
            {
                if (Converters.IsValueValid(value))
                {
                    bool convertValue = System.Convert.ToBoolean(value);
                    if(convertValue)
                        return 425.0;
                    else
                        return 353.0;

                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }


        /// <summary>
        /// One-way: nothing is written back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return Binding.DoNothing;

        }
    }

}
