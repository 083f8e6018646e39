/*
 * Shows or hides a control depending on whether the physical resource state is PRS_3G_DEF. The
 * converter parameter picks the direction, so a "DisplayMatchDef" element and a "HideMatchDef"
 * element bound to the same valid state get opposite visibility.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using MMS_Master.Pages;
using SharedEnums;
using System.Windows;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class MatchSyncVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // This is an unboxing cast, so the bound value must be the enum itself or a
                    // boxed value of its underlying type; anything else throws and is logged
                    // below.
                    var physicalResourceRate = (ePhysicalResourceState)value;
                    bool displayMatchDef = false;
                    if (physicalResourceRate == ePhysicalResourceState.PRS_3G_DEF)
                        displayMatchDef = true;

                    // A null parameter throws here and is caught, which leaves the target
                    // unchanged.
                    switch (parameter.ToString())
                    {
                        case "DisplayMatchDef":
                            if (displayMatchDef == true)
                                return Visibility.Visible;
                            else
                                return Visibility.Collapsed;
                        case "HideMatchDef":
                            if (displayMatchDef == true)
                                return Visibility.Collapsed;
                            else
                                return Visibility.Visible;
                        default:
                            return Binding.DoNothing;
                    }
                }
                // An invalid state collapses both variants, so neither one is left visible.
                return Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
        #endregion
    }
}
