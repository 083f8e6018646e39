/*
 * Decides whether the match/set-def knob is shown from two bound values: the scaler mode in
 * values[0] and the physical resource state in values[1]. The knob is hidden while the resource is
 * in ModIPConfig, or when the mode is Bypass or Custom, and is visible otherwise.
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
    public class MatchSetDefKnobVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // The resource state is checked first, so ModIPConfig hides the knob whatever
                    // the scaler mode is. values[1] must unbox to ePhysicalResourceState, or the
                    // cast throws and is caught.
                    var reourceState = (ePhysicalResourceState)values[1];
                    if(reourceState == ePhysicalResourceState.ModIPConfig)
                        return Visibility.Hidden;

                    var scalarState = (eScalerModeID)Enum.ToObject(typeof(eScalerModeID), values[0]);
                    if (scalarState == eScalerModeID.Bypass || scalarState == eScalerModeID.Custom)
                        return Visibility.Hidden;

                    return Visibility.Visible;
                }

                return Binding.DoNothing;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
