/*
 * Decides whether modifier controls are enabled by turning the current source number and wipe type
 * into generator text through WipeModel.GetGeneratorText; only the four pattern generator texts
 * enable them.
 */
using System;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    public class ModifierControlEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // values[0] holds the source number and values[1] the wipe type name handed on
                    // to GetGeneratorText.
                    short power = System.Convert.ToInt16(values[0]);
                    string wipeType = values[1].ToString();

                    string text = WipeModel.GetGeneratorText(wipeType, power);

                    // Only P1, P2, S1 and S2 give true and any other text gives false; a null text
                    // would throw on Equals and end in Binding.DoNothing.
                    if (text.Equals("P1") || text.Equals("P2") || text.Equals("S1") || text.Equals("S2"))
                    {
                        return true;
                    }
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

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
