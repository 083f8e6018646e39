/*
 * Turns a keyer identifier of the form ME<n>Keyer<k>, with n and k from 1 to 4, into the display
 * label of keyer k. The ME number is dropped, so ME1Keyer2 and ME3Keyer2 both show K2's label.
 * When the converter parameter is "Generator", the localized generator suffix is appended after a
 * space. Unknown identifiers show an empty string, and null, unset or failing input leaves the
 * target unchanged.
 */
using System;
using System.Text;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.Localization;

namespace MMS_Master.Pages
{
    public class KeyerNameConverter : IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// This is an explicit interface implementation, so Convert is reachable only through
        /// IValueConverter, which is how WPF bindings call it.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && value != DependencyProperty.UnsetValue)
                {
                    string keyerName;
                    // value must be a string; any other type throws on the cast and ends in the
                    // catch.
                    switch ((string)value)
                    {
                        case "ME1Keyer1":
                            keyerName = KeyerLabel.K1;
                            break;
                        case "ME1Keyer2":
                            keyerName = KeyerLabel.K2;
                            break;
                        case "ME1Keyer3":
                            keyerName = KeyerLabel.K3;
                            break;
                        case "ME1Keyer4":
                            keyerName = KeyerLabel.K4;
                            break;
                        case "ME2Keyer1":
                            keyerName = KeyerLabel.K1;
                            break;
                        case "ME2Keyer2":
                            keyerName = KeyerLabel.K2;
                            break;
                        case "ME2Keyer3":
                            keyerName = KeyerLabel.K3;
                            break;
                        case "ME2Keyer4":
                            keyerName = KeyerLabel.K4;
                            break;
                        case "ME3Keyer1":
                            keyerName = KeyerLabel.K1;
                            break;
                        case "ME3Keyer2":
                            keyerName = KeyerLabel.K2;
                            break;
                        case "ME3Keyer3":
                            keyerName = KeyerLabel.K3;
                            break;
                        case "ME3Keyer4":
                            keyerName = KeyerLabel.K4;
                            break;
                        case "ME4Keyer1":
                            keyerName = KeyerLabel.K1;
                            break;
                        case "ME4Keyer2":
                            keyerName = KeyerLabel.K2;
                            break;
                        case "ME4Keyer3":
                            keyerName = KeyerLabel.K3;
                            break;
                        case "ME4Keyer4":
                            keyerName = KeyerLabel.K4;
                            break;
                        default:
                            // Identifiers not listed, such as Keyer5, Keyer6 or any ME5
                            // identifier, show an empty string.
                            return "";
                    }
                    // For example, "ME2Keyer3" with "Generator" gives K3's label, a space, then
                    // the localized text under Keyer/Mask/Generator.
                    if ((string)parameter == "Generator")
                    {
                        return keyerName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Mask/Generator").InnerText;
                    }
                    else
                    {
                        return keyerName;
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Back-conversion leaves the source unchanged.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
