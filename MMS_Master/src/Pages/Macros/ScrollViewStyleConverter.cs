/*
 * Picks the ScrollViewer style for a WPF binding from a numeric tile display limit, looking the
 * style up in application resources. Invalid input or any error during conversion leaves the
 * target unchanged, and ConvertBack never updates the source.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using LogNut;
using System.Windows;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.Macros
{
    public class ScrollViewStyleConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    Int32 tilesDisplayLimit = System.Convert.ToInt32((value));
                    // A limit of 5 gets the plain style, while 6 or more gets the source thumbnail
                    // style.
                    if (tilesDisplayLimit <= 5)
                        return (Style)Application.Current.FindResource("scrollViewerStyle");
                    else
                        return (Style)Application.Current.FindResource("scrollViewerSourceThumbStyle");
                }
                else
                    return Binding.DoNothing;                    
            }
            catch (Exception err)
            {
                // Non-numeric values and missing style resources both throw, and end up here.
                LogManager.LogException(err);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
        #endregion
    }
}
