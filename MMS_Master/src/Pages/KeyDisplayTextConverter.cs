/*
 * Two WPF binding converters: one builds a key label from an index and text, and the other maps
 * whether a bound value is valid to a Visibility, with an optional parameter choosing the hidden
 * state. Both log any exception and return Binding.DoNothing so the binding target keeps its
 * current value.
 */
using LogNut;
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Converts two or three parameters into a single string.
    /// The parameters must be in this order: (*1 int, 2 string, 3 string*). 
    /// </summary>
    public class KeyDisplayTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // The text comes first and the index is shown one-based, so values {2, "Key"}
                    // give "Key 3"; a third value is appended after a space, so "A" gives "Key 3
                    // A".
                    string result = string.Format("{0} {1}", values[1].ToString(), System.Convert.ToInt16(values[0]) + 1);

                    if (values.Length == 3)
                        result += " " + values[2].ToString();

                    return result;
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    public class NullToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    return Visibility.Visible;
                }
                else if (Converters.IsValueValid(parameter))
                {
                    // When the value is not valid, the parameter picks the state
                    // case-insensitively, and a parameter that matches none of the three names
                    // still yields Visible.
                    if (string.Compare("hidden", parameter as string, true) == 0)
                        return Visibility.Hidden;
                    if (string.Compare("collapsed", parameter as string, true) == 0)
                        return Visibility.Collapsed;
                    if (string.Compare("visible", parameter as string, true) == 0)
                        return Visibility.Visible;
                    return Visibility.Visible;
                }
                else
                {
                    // With neither the value nor the parameter valid, the element is collapsed.
                    return Visibility.Collapsed;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the Visibility unchanged rather than turning it back into a source value.
            return value;
        }
    }
}
