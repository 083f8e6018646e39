/*
 * Returns a white brush when two multi-bound values have the same text and a pink brush when they
 * differ. It works the same way as the other text-comparing converter. A null or
 * DependencyProperty.UnsetValue input makes Convert return Binding.DoNothing, so the binding
 * engine leaves the target as it is. An exception, such as one from too few values, is passed to
 * LogManager.LogException and also ends in DoNothing.
 */
using LogNut;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace K_FrameInstaller.ViewModels
{
    public class ChangedTextBoxIPAddressConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (IsValueValid(values) == true)
                {
                    // Only values[0] and values[1] are compared, by their ToString output. Objects
                    // of different types that print the same text therefore give white.
                    if (values[0].ToString() == values[1].ToString())
                    {
                        return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                    }
                    else
                    {
                        return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Pink);
                    }
                }
                else
                {
                    return Binding.DoNothing; /* Continue using source value */
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing; /* Continue using source value */
            }
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing }; /* Because we cant do this we do nothing */
        }

        /// <summary>
        /// Returns false at the first null or UnsetValue entry, which WPF passes while a source has
        /// no value yet. An empty array returns true, and Convert's indexing then throws into the
        /// catch.
        /// </summary>
        public static bool IsValueValid(object[] values)
        {
            foreach (object value in values)
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
