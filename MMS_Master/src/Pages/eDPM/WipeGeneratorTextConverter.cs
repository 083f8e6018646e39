/*
 * Produces the localized caption for the current pattern generator. The source number goes through
 * WipeModel.GetGeneratorText, and each known result is replaced by its text from LocalizationMgr.
 * The wipe type is not bound but chosen by whether a ConverterParameter is given.
 */
using System;
using System.Windows.Data;
using LogNut;
using MMS_Master.Localization;

namespace MMS_Master.Pages.eDPM
{
    public class WipeGeneratorTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // Designer sample is the P1 caption.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                }

                if (Converters.IsValueValid(value))
                {
                    short power = System.Convert.ToInt16(value);

                    string wipeType;
                    // Any non-null parameter, whatever its value, selects Keyer; leaving the
                    // parameter out selects PTW.
                    if (parameter != null)
                        wipeType = "Keyer";
                    else
                        wipeType = "PTW";

                    string text = WipeModel.GetGeneratorText(wipeType, power);

                    if (text.Equals("P1"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                    if (text.Equals("P2"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText;
                    // Keyer wipes get the fixed captions K1 and K2 rather than localized text.
                    if (text.Equals("KeyerWipe1"))
                        return "K1";
                    if (text.Equals("KeyerWipe2"))
                        return "K2";
                    if (text.Equals("Box"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Box").InnerText;
                    if (text.Equals("U1"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U1").InnerText;
                    if (text.Equals("U2"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U2").InnerText;
                    if (text.Equals("S1"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText;
                    if (text.Equals("S2"))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText;

                    // A generator text with no caption here leaves the target unchanged; a null
                    // text would throw on Equals and also end in Binding.DoNothing.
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

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
