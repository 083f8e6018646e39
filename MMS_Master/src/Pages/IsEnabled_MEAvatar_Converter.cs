using System;
using System.Windows.Data;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Decides whether an ME Avatar button is enabled.
    /// </summary>
    public class IsEnabled_MEAvatar_Converter : IMultiValueConverter
    {
        // index 0 = ME Avatar Number
        // index 1 = ME Avatar enabled

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // following conditions apply
                // a) ME Avatar is ME1 -> Button disabled (because ME1 is now default Avatar ME)
                // b) ME Avatar is not enabled -> Button disabled
                // c) ME Avatar is enabled -> Button enabled

                foreach (object o in values)
                {
                    // Until every bound value has arrived, the button state stays as it is.
                    if (o == null || o == DependencyProperty.UnsetValue)
                        return Binding.DoNothing;
                }


                // ME1 Avatar
                if ((short)values[0] == 1)
                    return false;
                // ME Avatar not enabled
                else if (!(bool)values[1])
                    return false;
                else if (((short)values[0] == 0) || ((bool)values[1]))
                    return true;
                else
                    return Binding.DoNothing;

            }
            catch (Exception ex)
            {
                // values[0] must be a boxed short and values[1] a boxed bool. Any other type fails
                // the cast and ends here.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

    }
}
