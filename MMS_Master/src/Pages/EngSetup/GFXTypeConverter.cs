/*
 * WPF multi-value converter that reports whether three bound values (a mac-control code, a
 * protocol code and a checked flag) map to the device type given as the converter parameter.
 * GetExtDevType does the mapping; Convert compares its result with the parameter. Invalid input or
 * any exception is logged and leaves the target unchanged.
 */
using LogNut;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MMS_Master.Pages.EngSetup
{
    public class GFXTypeConverter : IMultiValueConverter
    {
        private ExtDevTypes GetExtDevType(int macControl, int protocol, bool isChecked)
        {
            ExtDevTypes result = ExtDevTypes.None;

            // Only the pair 5 and 8 maps to GFX_XPression; any other pair, such as 5 and 3, gives
            // None.
            if (macControl == 5)
            {
                //  8 - XPression
                if (protocol == 8)
                    result = ExtDevTypes.GFX_XPression;
            }

            return result;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            try
            {
                if (Converters.IsValueValid(values))
                {
                    // ToInt16 throws for values outside the short range; the catch below turns
                    // that into Binding.DoNothing.
                    int macControl = System.Convert.ToInt16(values[0]);
                    int protocol = System.Convert.ToInt16(values[1]);
                    bool isChecked = System.Convert.ToBoolean(values[2]);

                    // The parameter must be a boxed ExtDevTypes, or the cast throws into the
                    // catch. With parameter None, any unmapped pair returns true.
                    ExtDevTypes devType = (ExtDevTypes)parameter;
                    if (devType == GetExtDevType(macControl, protocol, isChecked))
                        return true;
                    else
                        return false;

                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion is one-way, so nothing is written back to the sources.
            return new object[] { Binding.DoNothing };
        }
    }
}
