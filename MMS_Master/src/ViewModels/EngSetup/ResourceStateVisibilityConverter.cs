/*
 * Turns a physical resource state into a visibility for either the IP-configuration controls or
 * the ordinary ones, chosen by a ConverterParameter of "IP" or "NONIP". ModIPConfig shows only the
 * IP set, and the listed operating states show only the non-IP set. Preset, Unknown or any other
 * state hides both.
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
    public class ResourceStateVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // Hidden is the starting answer, so any state and parameter pair not matched
                    // below stays hidden.
                    var visible = Visibility.Hidden;
                    var state = (ePhysicalResourceState)value;
                    // A null parameter makes ToString throw; the exception is logged and the
                    // binding left unchanged. The comparisons below are exact and case-sensitive.
                    var param = parameter.ToString();
                    switch (state)
                    {
                        case ePhysicalResourceState.Standby:
                        case ePhysicalResourceState.Online:
                        case ePhysicalResourceState.MatchSync:
                        case ePhysicalResourceState.OfflineHotSwap:
                        case ePhysicalResourceState.Off:
                        case ePhysicalResourceState.WarmOff:
                        case ePhysicalResourceState.Uninitialized:
                        case ePhysicalResourceState.SequenceWarn:
                        case ePhysicalResourceState.LockUsage:
                            {
                                // Example: Online with "NONIP" gives Visible, while Online with
                                // "IP" stays Hidden.
                                if (param == "NONIP")
                                    visible = Visibility.Visible;
                                break;
                            }
                        
                        case ePhysicalResourceState.ModIPConfig:
                            {
                                if (param == "IP")
                                    visible = Visibility.Visible;
                                break;
                            }
                        // Preset and Unknown share the default path and always hide both control
                        // sets.
                        case ePhysicalResourceState.Preset:
                        case ePhysicalResourceState.Unknown:
                        default:
                            visible = Visibility.Hidden;
                            break;
                    }
                    return visible;
                }

                return Binding.DoNothing;
            }
            catch(Exception e)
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
