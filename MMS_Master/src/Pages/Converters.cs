using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Devices;
using LogNut;
using Frame = Devices.Frame;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Class ReverseBooleanToVisibilityWithSystemModelConverter.
    /// </summary>
    public class ReverseBooleanToVisibilityWithSystemModelConverter : IValueConverter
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
                // Binding.DoNothing leaves the target property at its current value, so an invalid
                // source value never changes visibility.
                if (Converters.IsValueValid(value))
                {
                    var boundFlag = System.Convert.ToBoolean(value);

                    // A null ConverterParameter throws here; the exception is logged below and the
                    // binding keeps its current value.
                    switch (parameter.ToString())
                    {
                        // The element shows only when the bound flag is false and the frame is one
                        // of these four models; on any other frame it stays collapsed whatever the
                        // flag says.
                        case "Enchilada":
                            if (Frame.Instance.IsEnchilada || Frame.Instance.IsMustang || Frame.Instance.IsMocha || Frame.Instance.IsSalsa)
                            {
                                var boolVisibilityConverter = new BooleanToVisibilityConverter();
                                // BooleanToVisibilityConverter maps true to Visible and false to
                                // Collapsed, so negating the flag gives the reverse mapping.
                                // Hidden is never produced.
                                return boolVisibilityConverter.Convert(!boundFlag, null, null, null);
                            }
                            return Visibility.Collapsed;
                        // The element shows only when the bound flag is false on a Schooner or
                        // Slapshot frame.
                        case "Schooner":
                            if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
                            {
                                var boolVisibilityConverter = new BooleanToVisibilityConverter();
                                return boolVisibilityConverter.Convert(!boundFlag, null, null, null);
                            }
                            return Visibility.Collapsed;
                        // An unrecognised parameter always collapses the element, so a misspelled
                        // parameter hides it rather than showing it.
                        default:
                            return Visibility.Collapsed;
                    }
                }
                return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, so a bad value or parameter never
                // stops the page from loading.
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

    /// <summary>
    /// Class to determine what to set the style of a normal vs multiple selection.
    /// </summary>
    public class SchoonerToggleButtonStyleConverter : IValueConverter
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
            // Picks the multiple selection button style on Schooner and Slapshot frames and the
            // single selection style on every other frame.
            try
            {
                if (Converters.IsValueValid(value))
                {
                    const string multipleSelectionButtonStyle = "toggleRadioButtonRightStyle";
                    const string singleSelectionButtonStyle = "toggleRadioButtonStyle";
                    
                    string style;
                    // The bound value must convert to a boolean or the conversion throws and the
                    // binding does nothing; the style choice itself depends only on the frame
                    // model.
                    var boolResult = System.Convert.ToBoolean(value);
                    var isSchooner = Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot;

                    if (isSchooner)
                    {
                        style = multipleSelectionButtonStyle;
                    }
                    else
                    {
                        style = singleSelectionButtonStyle;
                    }
                    // TryFindResource returns null when the key is missing, and the binding then
                    // keeps the current style.
                    return (Style) Application.Current.TryFindResource(style) ?? System.Windows.Data.Binding.DoNothing;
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

    /// <summary>
    /// Class to tell whether a bound value is the one a control stands for.
    /// </summary>
    public class ValueEqualsConverter : IValueConverter
    {
        #region Members of IValueConverter

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>True when the value and the parameter print the same text, false otherwise.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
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
