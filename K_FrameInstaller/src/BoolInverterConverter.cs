/*
 * Negates a boolean for WPF bindings in both directions, logging and returning a fixed fallback
 * whenever the value cannot be unboxed as a bool.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;

namespace K_FrameInstaller
{
    public class BoolInverterConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // The unboxing cast throws for null or for any boxed type other than bool, which
                // sends control to the catch below.
                return !(bool)value;
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert {0} to bool: {1}",
                                                              value, ex.ToString()),ex);
                // Convert falls back to false, while ConvertBack below falls back to true.
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                return !(bool)value;
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert back {0} to bool: {1}",
                                                              value, ex.ToString()),ex);

            }

            // Reached only after a failed cast, because a successful cast returns from inside the
            // try.
            return true;
        }
        #endregion IValueConverter
    }
}
