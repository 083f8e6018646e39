using System;
using System.Configuration;
using Devices;
using LogNut;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Shrinks a bound width or height by one sixth when the ShrinkPageIsland application setting
    /// is set to anything other than "false", and only on specific frame models.
    /// </summary>
    public class EnchiladaSchoonerIslandSizeConverter : System.Windows.Data.IValueConverter
    {
        #region Members of IValueConverter

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    var sizeWidthHeight = System.Convert.ToDouble(value);
                    var shrinkPage = ConfigurationManager.AppSettings["ShrinkPageIsland"];
                    // A missing or empty setting, or "false" in any letter case, returns the size
                    // unchanged.
                    if (string.IsNullOrEmpty(shrinkPage) || string.Compare(shrinkPage, "false", true) == 0)
                    {
                        return sizeWidthHeight;
                    }

                    // Padding adjustment
                    double adjustment = 0;
                    // The ConverterParameter is an extra amount added after shrinking; it applies
                    // only to Schooner and Slapshot frames and must convert to a double.
                    if(parameter != null) adjustment = System.Convert.ToDouble(parameter);

                    // For example 600 gives 100, so a Schooner frame with parameter 10 returns 600
                    // - 100 + 10 = 510.
                    double reDu = sizeWidthHeight / 6.0;

                    if (Frame.Instance.IsSlapshot || Frame.Instance.IsSchooner)
                    {
                        return sizeWidthHeight - reDu + adjustment;
                    }
                    // These models get the same one-sixth shrink but ignore the parameter; 600
                    // returns 500.
                    if(Frame.Instance.IsEnchilada || Frame.Instance.IsMustang || Frame.Instance.IsMocha)
                    {
                        return sizeWidthHeight - reDu;
                    }
                    // Any other frame model keeps the original size even when shrinking is
                    // switched on.
                    return sizeWidthHeight;
                }

                return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }

        #endregion
    }
}
