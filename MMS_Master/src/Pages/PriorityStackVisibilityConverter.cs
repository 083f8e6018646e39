/*
 * Shows a priority stack only for the mix-effect named by the converter parameter. A bound
 * MixEffectBase whose Name equals the parameter gives Visible, and anything else gives Hidden,
 * which in WPF keeps the element's layout space.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;

namespace MMS_Master.Pages
{
    public class PriorityStackVisibilityConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return Visibility.Hidden;
                }
                // A value that isn't a MixEffectBase makes me null, so the Name access throws; the
                // catch logs it and leaves the visibility unchanged.
                var me = value as MixEffectBase;
                if (me.Name == (string)parameter)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        /// <summary>
        /// This is a one-way converter: no source value is produced.
        /// </summary>
        public object ConvertBack(object values, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
