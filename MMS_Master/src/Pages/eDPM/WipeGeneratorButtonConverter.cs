/*
 * Marks as selected the generator button whose name matches the current pattern source. The
 * ConverterParameter carries the button name, values[0] the source number and values[1] the wipe
 * type. A Keyer wipe reads the number as eKeyerPstPttnSource and a PTW wipe as
 * eWipeTransitionSource, and the result is true only for the one button name paired with that
 * source. Any other wipe type, rejected input or an exception leaves the target unchanged.
 */
using System;
using System.Windows.Data;
using SharedEnums;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    public class WipeGeneratorButtonConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    short power = System.Convert.ToInt16(values[0]);
                    // A null parameter throws here and ends in Binding.DoNothing.
                    string param = parameter.ToString();
                    string wipeType = values[1].ToString();

                    if (wipeType.Equals("Keyer"))
                    {
                        // Keyer button names: P1 and P2 are the patterns, "KeyWipe 1" and "KeyWipe
                        // 2" (with a space) the keyer wipes, Box, U1 and U2 the solid color fills,
                        // and S1 and S2 the solid patterns. Example: source KeyerWipe2 gives true
                        // only for the button named KeyWipe 2.
                        eKeyerPstPttnSource source = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), power);

                        if (param.Equals("P1") && source == eKeyerPstPttnSource.Pattern1)
                            return true;
                        if (param.Equals("P2") && source == eKeyerPstPttnSource.Pattern2)
                            return true;
                        if (param.Equals("KeyWipe 1") && source == eKeyerPstPttnSource.KeyerWipe1)
                            return true;
                        if (param.Equals("KeyWipe 2") && source == eKeyerPstPttnSource.KeyerWipe2)
                            return true;
                        if (param.Equals("Box") && source == eKeyerPstPttnSource.Box)
                            return true;
                        if (param.Equals("U1") && source == eKeyerPstPttnSource.SolidColorFill1)
                            return true;
                        if (param.Equals("U2") && source == eKeyerPstPttnSource.SolidColorFill2)
                            return true;
                        if (param.Equals("S1") && source == eKeyerPstPttnSource.SolidPattern1)
                            return true;
                        if (param.Equals("S2") && source == eKeyerPstPttnSource.SolidPattern2)
                            return true;

                        // No match, including an undefined source number, gives false, so every
                        // other button shows unselected.
                        return false;
                    }
                    else if (wipeType.Equals("PTW"))
                    {
                        // PTW has no keyer-wipe or Box buttons; the remaining names pair with the
                        // same sources as for keyers.
                        eWipeTransitionSource source = (eWipeTransitionSource)Enum.ToObject(typeof(eWipeTransitionSource), power);

                        if (param.Equals("P1") && source == eWipeTransitionSource.Pattern1)
                            return true;
                        if (param.Equals("P2") && source == eWipeTransitionSource.Pattern2)
                            return true;
                        if (param.Equals("U1") && source == eWipeTransitionSource.SolidColorFill1)
                            return true;
                        if (param.Equals("U2") && source == eWipeTransitionSource.SolidColorFill2)
                            return true;
                        if (param.Equals("S1") && source == eWipeTransitionSource.SolidPattern1)
                            return true;
                        if (param.Equals("S2") && source == eWipeTransitionSource.SolidPattern2)
                            return true;

                        return false;
                    }
                    else
                        return Binding.DoNothing;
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
