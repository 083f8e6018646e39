/*
 * Turns a bound board configuration string into an enabled flag for SFP controls: false when it
 * matches the DHCP resource text, true otherwise. Invalid values and exceptions yield
 * Binding.DoNothing, leaving the target unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;
using LogNut;
using SharedEnums;
using MMS_Master.Properties;
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class GreyOutSFPsDHCPMode : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(value))
                {
                    // String.CompareTo compares under the current culture; any text that does not
                    // match, such as a static or unrecognized mode, enables the controls.
                    if (value.ToString().CompareTo(Resources.NMOS_BOARD_CONFIG_DHCP) == 0)//DHCP mode
                    {
                        return false; //set to false to grey out
                    }
                    else //static or unknown
                    {
                        return true;
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown so the binding keeps working.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }
        // No need to implement converting back on a one-way binding 
        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
