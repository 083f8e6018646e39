/*
 * Holds two WPF value converters. One maps a boolean to Visible or Collapsed and back. The other
 * shows an IP address as text and parses edited text back into an address. Each one catches bad
 * input and returns a default, so the exception does not reach the binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;

namespace K_FrameInstaller
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // Only a boxed true gives Visible. False, null and non-bool values all end at
                // Collapsed, and the last two are logged first.
                if ((bool)value == true)
                {
                    return Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert {0} to Visibility: {1}",
                                                              value, ex.ToString()),ex);
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                Visibility vis = (Visibility)value;
                // Hidden and Collapsed both convert back to false, so the round trip true →
                // Visible → true holds, but Hidden does not survive it.
                if (vis == Visibility.Visible)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert  {0} to bool: {1}",
                                                      value, ex.ToString()),ex);
            }

            return false;
        }
        #endregion IValueConverter
    }

    public class IPAddressToStringConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // A null value throws here, so the converter logs it and returns an empty string.
                return value.ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert {0} to int: {1}",
                                                              value, ex.ToString()),ex);

            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Parse accepts dotted IPv4 and IPv6 text and returns an IPAddress object for the
                // bound property.
                return System.Net.IPAddress.Parse(value.ToString());
            }
            catch (Exception)
            {
            }

            // Text that is not an address, for example "abc", comes back unchanged as a string and
            // is not logged, so the target receives a string instead of an IPAddress.
            return value.ToString();
        }
        #endregion IValueConverter
    }
 
}
