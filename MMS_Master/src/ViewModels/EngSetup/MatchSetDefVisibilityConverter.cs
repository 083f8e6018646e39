/*
 * Maps one scaler mode to the visibility of a control picked by the ConverterParameter. The auto
 * line-rate control shows only in MatchDef, the set-def timing only in SetDef, and the
 * bypass-or-custom control in every mode but Custom. An unknown or null parameter leaves the
 * binding unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LogNut;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup
{
    public class MatchSetDefVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value) &&
                    parameter != null)
                {
                    // Enum.ToObject lets the bound value be either the enum itself or a plain
                    // integer of the enum's underlying type.
                    var state = (eScalerModeID)Enum.ToObject(typeof(eScalerModeID), value);
                    switch (parameter.ToString())
                    {
                        case "AutoLineRateEnable":
                            {
                                if (state == eScalerModeID.MatchDef)
                                {
                                    return Visibility.Visible;
                                }

                                // Breaking out of the switch reaches the Hidden return below, so
                                // AutoLineRateEnable is hidden in every mode other than MatchDef.
                                break;
                            }
                        case "SetDefTiming":
                            {
                                if (state == eScalerModeID.SetDef)
                                {
                                    return Visibility.Visible;
                                }

                                return Visibility.Hidden;
                            }
                        case "BypassOrCustom":
                            {
                                // Only Custom hides this control; Bypass and every other mode
                                // return Visible.
                                if(state == eScalerModeID.Custom)
                                    return Visibility.Hidden;
                                return Visibility.Visible;
                            }
                        default:
                            return Binding.DoNothing;
                    }

                    return Visibility.Hidden;
                }

                return Binding.DoNothing;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
