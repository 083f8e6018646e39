/*
 * Paints a field by whether two bound values match. A multi-binding supplies the values, and
 * Convert compares their text, returning a white brush when they are equal and a pink one when
 * they differ. IsValueValid runs first, so a null or unset input keeps the target's current value
 * instead of painting it. Any exception is logged and has the same effect.
 */
using LogNut;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace K_FrameInstaller.ViewModels
{
    public class ChangedTextBoxConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Every entry is checked here, but only the first two are compared. With fewer
                // than two values, the indexing below throws and the catch handles it.
                if (IsValueValid(values) == true)
                {
                    // Values are compared as strings, so an int 5 and the text "5" count as equal
                    // and give white.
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

        /// <summary>
        /// One-way only: returning DoNothing stops an edit on the target from being written back to
        /// the sources.
        /// </summary>
        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing }; /* Because we cant do this we do nothing */
        }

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
