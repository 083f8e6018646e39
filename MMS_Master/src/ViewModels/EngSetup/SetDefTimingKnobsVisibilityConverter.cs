/*
 * Combines an enable flag with an upstream visibility for the set-def timing knobs. The knobs are
 * shown only when values[0] converts to true and values[1] is Visibility.Visible, and are hidden
 * otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LogNut;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup
{
    public class SetDefTimingKnobsVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    var enabled = System.Convert.ToBoolean(values[0]);
                    // values[1] must unbox to Visibility. A Collapsed input still comes out as
                    // Hidden, e.g. enabled true with Collapsed gives Hidden.
                    var visibility = (Visibility)values[1];

                    if (enabled &&
                        visibility == Visibility.Visible)
                        return visibility;
                    return Visibility.Hidden;
                }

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
}
