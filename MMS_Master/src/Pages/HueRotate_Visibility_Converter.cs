/*
 * Computes a Visibility for a multi-binding from four bound values. When values[0] is true, the
 * result follows values[1]; otherwise the element is shown if values[2] or values[3] is true. In
 * design mode it always returns Visible, and invalid input or any exception returns
 * Binding.DoNothing, which leaves the target unchanged.
 */
using System;

namespace MMS_Master.Pages
{
    public class HueRotate_Visibility_Converter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return System.Windows.Visibility.Visible;
                }
                else if (Pages.Converters.IsValueValid(values))
                {
                    bool isColorModiferType = System.Convert.ToBoolean(values[1]);
                    if (System.Convert.ToBoolean(values[0])) //Is the Color Modifier visible
                    {
                        if (isColorModiferType)
                            return System.Windows.Visibility.Visible;
                        else
                            return System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        // These two are cast rather than converted, so a non-bool value throws,
                        // the exception is caught below, and DoNothing is returned. For example,
                        // {false, x, false, true} yields Visible.
                        if ((bool)values[2] || (bool)values[3])
                            return System.Windows.Visibility.Visible;
                        else
                            return System.Windows.Visibility.Collapsed;
                    }
                }

                return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the one-way direction is used: no value is ever pushed back to the sources.
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }
}
