/*
 * Decides whether the previous or next page button is enabled from a multi-binding of the current
 * page and the page count, with the converter parameter choosing the direction.
 */
using LogNut;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Enables the previous / next page buttons from the current page and the page count
    /// </summary>
    public sealed class PageNavigatorButtonIsEnableConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] is the current page and values[1] the page count; invalid values, failed
        /// conversions and any parameter other than "prev" or "next" give false. Example: page 1 of
        /// 3 disables prev and enables next, page 3 of 3 disables next.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {
                    int currentPage = System.Convert.ToInt32(values[0]);
                    int pageCount = System.Convert.ToInt32(values[1]);
                    string direction = System.Convert.ToString(parameter);

                    if (direction == "prev")
                        return currentPage > 1;

                    if (direction == "next")
                        return currentPage < pageCount;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; nothing is written back to the source.
            return new object[] { Binding.DoNothing };
        }
    }
}
