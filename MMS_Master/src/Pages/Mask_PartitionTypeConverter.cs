using System;
using System.Globalization;
using System.Windows.Data;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Turns a keyer mask partition's gen source (Int16) into the generator label shown for it
    /// (P1, P2, K1, Box, U1, U2, S1, S2, K2); an unknown source gives an empty label.
    /// </summary>
    public class Mask_PartitionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return WipesHelper.GetGeneratorText(E_WipePOUType.Keyer, System.Convert.ToInt32(value), 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
