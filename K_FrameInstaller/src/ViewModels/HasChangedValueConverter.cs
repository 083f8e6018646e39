/*
 * Turns a single bound value into a boxed bool using System.Convert.ToBoolean. Null or
 * DependencyProperty.UnsetValue returns Binding.DoNothing, which leaves the target unchanged. A
 * value that cannot be converted is logged and gets the same result.
 */
using LogNut;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace K_FrameInstaller.ViewModels
{
    public class HasChangedValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (IsValueValid(value) == true)
                {
                    // ToBoolean accepts bools, numbers (any non-zero value is true) and the
                    // strings "True" or "False". Other text such as "yes" throws a
                    // FormatException, which the catch handles.
                    if (System.Convert.ToBoolean(value) == true)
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
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing; /* Continue using source value */
            }
        }

        /// <summary>
        /// ConvertBack is one-way only: DoNothing leaves the source property untouched when the
        /// target changes.
        /// </summary>
        public object ConvertBack(object values, Type targetTypes, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing; /* Because we cant do this we do nothing */
        }

        public static bool IsValueValid(object value)
        {
            if (value == null || value == DependencyProperty.UnsetValue)
            {
                return false;
            }

            return true;
        }
    }
}
