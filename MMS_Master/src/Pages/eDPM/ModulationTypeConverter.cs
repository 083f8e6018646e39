/*
 * Reports whether bit 0 or bit 1 of a numeric setting is set: the ConverterParameter picks the
 * bit, and BitConverterHelper splits the value into two flags.
 */
using System;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    public class ModulationTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return Binding.DoNothing;

                int source = System.Convert.ToInt16(value);
                // The parameter must be 0 or 1; any other index makes p[power] throw, which ends
                // in Binding.DoNothing.
                int param = System.Convert.ToInt16(parameter);

                if (BitConverterHelper(source, param))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }


        // convert short to bool[] p[0] or p[1]
        public static bool BitConverterHelper(int value, int power)
        {
            // Walks the powers 2 then 1 from high to low, marking p[i] and subtracting the power
            // when it fits. Example: value 3 sets p[1], leaves 1, then sets p[0]; value 2 sets
            // only p[1]; value 0 or a negative value sets neither.
            bool[] p = new bool[2] { false, false };

            for (int i = 1; i >= 0; --i)
            {
                int pow = (int)Math.Pow(2, i);

                if (value >= pow)
                {
                    if (value == pow || value % pow >= 1)
                    {
                        p[i] = true;
                        value -= pow;
                    }
                }
            }

            return p[power];
        }
    }
}
