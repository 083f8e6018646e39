/*
 * Maps a numeric video format code to its display string from the project's resource strings, for
 * one-way bindings. The value is converted to Int16 and matched by a switch; codes 0 to 11 each
 * have a string, and any other code leaves the target unchanged.
 */
using System;
using System.Windows.Data;
using MMS_Master.Pages;
using MMS_Master.Properties;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class ParamGrpFormatFieldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    
                    // Convert.ToInt16 rounds a fractional number and throws on a value outside
                    // Int16 range; that overflow is caught and logged below.
                    var val = System.Convert.ToInt16(value);
                    switch (val)
                    {
                        // The case labels are listed out of numeric order, so for example 3 yields
                        // NO_VIDEO and 4 yields VIDEO_FORMAT_SD_16X9; the label value, not its
                        // position, picks the string.
                        case 0: //VIDEO_FORMAT_720P:
                            return Resources.VIDEO_FORMAT_720P;
                        case 1://VIDEO_FORMAT_1080I:
                            return Resources.VIDEO_FORMAT_1080I;
                        case 2://VIDEO_FORMAT_SD:
                            return Resources.VIDEO_FORMAT_SD;
                        case 4://VIDEO_FORMAT_SD_16X9:
                            return Resources.VIDEO_FORMAT_SD_16X9;
                        case 3://NO_VIDEO:
                            return Resources.NO_VIDEO;
                        case 5://VIDEO_FORMAT_1080P_A
                            return Resources.VIDEO_FORMAT_1080P_A;
                        case 6://VIDEO_FORMAT_1080P_B
                            return Resources.VIDEO_FORMAT_1080P_B;
                        case 7://VIDEO_FORMAT_1080_SF
                            return Resources.VIDEO_FORMAT_1080_SF;
                        case 8://VIDEO_FORMAT_1080P
                            return Resources.VIDEO_FORMAT_1080P;
                        case 11://VIDEO_FORMAT_2160P:
                            return Resources.VIDEO_FORMAT_2160P;
                        case 10://VIDEO_FORMAT_4K_2SI:
                            return Resources.VIDEO_FORMAT_4K_2SI;
                        case 9://VIDEO_FORMAT_4K_SDQS:
                            return Resources.VIDEO_FORMAT_4K_SDQS;
                        // Negative codes and codes above 11 leave the displayed text unchanged.
                        default:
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
        /// <summary>
        /// The text is display-only, so editing it never writes back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

}
