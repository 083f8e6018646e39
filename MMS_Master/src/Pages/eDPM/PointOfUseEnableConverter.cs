/*
 * Decides which point-of-use controls are enabled for the current wipe: the ConverterParameter
 * names the control, values[0] gives the wipe type and values[1] the source number. A PTW wipe
 * disables Box, KeyWipe, Opacity and Size. Any other wipe type is treated as a keyer: FlipFlop is
 * always off, and Size is off too unless the source is a pattern, keyer wipe or solid color fill.
 */
using System;
using System.Windows.Data;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.eDPM
{
    public class PointOfUseEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    string wipeType = values[0].ToString();
                    // The source number is converted before the wipe type is checked, so even a
                    // PTW binding needs a numeric values[1], or the catch returns
                    // Binding.DoNothing; a null parameter also throws on the next line.
                    short power = System.Convert.ToInt16(values[1]);
                    string param = parameter.ToString();

                    if (wipeType.Equals("PTW"))
                    {
                        if (param.Equals("Box") || param.Equals("KeyWipe") || param.Equals("Opacity") || param.Equals("Size"))
                            return false;

                        return true;
                    }
                    else
                    {
                        // Example: a keyer with source SolidPattern1 and parameter Size falls to
                        // the else branch and returns false; with source Pattern1 it returns true.
                        eKeyerPstPttnSource source = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), power);
                        if (source == eKeyerPstPttnSource.Pattern1 || source == eKeyerPstPttnSource.Pattern2 
                            || source == eKeyerPstPttnSource.KeyerWipe1 || source == eKeyerPstPttnSource.KeyerWipe2  
                            || source == eKeyerPstPttnSource.SolidColorFill1 || source == eKeyerPstPttnSource.SolidColorFill2)
                        {
                            if (param.Equals("FlipFlop")) return false;
                            return true;
						}
						else
						{
                            if (param.Equals("FlipFlop") || param.Equals("Size"))
                                return false;
                            return true;
						}
                    }
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
