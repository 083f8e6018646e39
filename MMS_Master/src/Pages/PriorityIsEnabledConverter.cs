/*
 * Enables a priority control when values[1] is true and otherwise passes values[0] through.
 * Returns false when the Converters.IsValueValid check fails.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;

namespace MMS_Master.Pages
{
    public class PriorityIsEnabledConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                if ((bool)values[1])
                {
                    return true;
                }
                else
                {
                    // values[0] is returned without a cast, so the target receives whatever object
                    // was bound there.
                    return values[0];
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This is a one-way converter: nothing is produced back for the sources.
        /// </summary>
        public object[] ConvertBack(object values, global::System.Type[] targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
