/*
 * Converts a boolean-convertible value into the background brush for an option item: the opaque
 * 0x58,0x85,0x58 brush for true and the 0x6F,0x6F,0x75 brush for false. Values that fail
 * Converters.IsValueValid or the conversion return Binding.DoNothing, so the target keeps its
 * current brush. New brushes are created on every call, and ConvertBack always returns DoNothing.
 */
using LogNut;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    public class HighlightOptionItemBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    var selectedPermanentOption = System.Convert.ToBoolean(value);
                    SolidColorBrush notSelectedColor = new SolidColorBrush();
                    SolidColorBrush selectedColor = new SolidColorBrush();

                    notSelectedColor.Color = Color.FromArgb(0xFF, 0x6F, 0x6F, 0x75);
                    selectedColor.Color = Color.FromArgb(0xFF, 0x58, 0x85, 0x58);

                    if (selectedPermanentOption)
                        return selectedColor;
                    else
                        return  notSelectedColor;
                }

                return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
