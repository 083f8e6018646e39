/*
 * Builds a localized header from the generator text of the current source, with values[0] the
 * source number, values[1] the WipeModelBase.WipePOU and values[2] the wipe type. A true
 * ConverterParameter selects the Mix headers, which name the opposite generator. Otherwise the
 * plain headers are used, plus a keyer-wipe header built from the keyer number. Texts with no
 * header, rejected input and errors leave the target unchanged.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using MMS_Master.Localization;

namespace MMS_Master.Pages.eDPM
{
    public class WipePatternHeaderConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // Designer sample is the P1Pattern header.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1Pattern").InnerText;
                }

                if (Converters.IsValueValid(values))
                {
                    short power = System.Convert.ToInt16(values[0]);
                    // The WipePOU is read only in the keyer-wipe branch; a failed cast leaves pou
                    // null, and only that branch would throw.
                    WipeModelBase.WipePOU pou = values[1] as WipeModelBase.WipePOU;
                    string wipeType = values[2].ToString();

                    // Convert.ToBoolean gives false for a null parameter, accepts a bool or the
                    // strings True and False, and throws for other text, ending in
                    // Binding.DoNothing.
                    bool isMix = System.Convert.ToBoolean(parameter);

                    string text = WipeModel.GetGeneratorText(wipeType, power);

                    if (isMix)
                    {
                        // Mix headers are crossed, P1 to MixPatternP2 and S1 to MixPatternS2 and
                        // back, matching the Mix wipe converters that read generator 1 for
                        // Pattern1 and generator 3 for SolidPattern1.
                        if (text.Equals("P1"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternP2").InnerText;
                        if (text.Equals("P2"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternP1").InnerText;
                        if (text.Equals("S1"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternS2").InnerText;
                        if (text.Equals("S2"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternS1").InnerText;
                        return Binding.DoNothing;
                    }
                    else
                    {
                        if (text.Equals("P1"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1Pattern").InnerText;
                        if (text.Equals("P2"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2Pattern").InnerText;
                        if (text.Equals("S1"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1Pattern").InnerText;
                        if (text.Equals("S2"))
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2Pattern").InnerText;

                        // Only the exact text KeyerWipe reaches this branch.
                        if (text.Equals("KeyerWipe"))
                        {
                            int me, keyer;
                            CPLHelper.GetKeyerID(pou.DID, out me, out keyer, true);
                            // The keyer index is raised by one for display: index 0 produces the
                            // Keyer label, then 1, a space and the Wipe label.
                            keyer = keyer + 1;
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText + keyer.ToString() + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Wipe").InnerText;
                        }

                        return Binding.DoNothing;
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
