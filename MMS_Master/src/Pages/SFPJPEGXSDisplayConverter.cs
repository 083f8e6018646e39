/*
 * Decides whether a JPEG XS indicator is shown for an SFP port, from a bound flag and the port's
 * number.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LogNut;
using System.Globalization;
namespace MMS_Master.Pages
{
    public class SFPJPEGXSDisplayConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects exactly two values: the flag and the port label. The result is Visible only when
        /// the flag is true and the label contains an uppercase A, checked case-sensitively; for
        /// example true with "2A" gives Visible, and true with "2B" gives Collapsed. Other value
        /// counts, or values failing IsValueValid, give Collapsed.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    if (values.Length == 2)
                    {
                        bool isSFPJPEGXS = System.Convert.ToBoolean(values[0]);
                        string SFPportNumber = values[1].ToString();
                        if (isSFPJPEGXS && (SFPportNumber.Contains("A")))
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    return Visibility.Collapsed;
                }
                else
                    return Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // Returning Binding.DoNothing on error leaves the target's current visibility
                // unchanged.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
