/*
 * Turns a scaler mode value into localized display text for a one-way WPF binding, looking each
 * label up by path through LocalizationMgr. Input that fails the validity check, or any exception
 * during lookup, returns Binding.DoNothing so the bound target keeps its current value.
 * ConvertBack never pushes a value back to the source.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using MMS_Master.Localization;

using CplClient;

namespace MMS_Master.Pages.EngSetup.EngMatchSetDefSetup
{
    public class ScalarNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // Enum.ToObject accepts any integral value, so a number with no named member
                    // still converts without throwing and then matches no case below.
                    SharedEnums.eScalerModeID scalarModeID = (SharedEnums.eScalerModeID)Enum.ToObject(typeof(SharedEnums.eScalerModeID), value);

                    // Modes not handled by the switch produce an empty string rather than
                    // DoNothing.
                    string scalarName = string.Empty;
                    switch (scalarModeID)
                    {
                        case SharedEnums.eScalerModeID.BYPASS:
                            // If the lookup returns null, reading InnerText throws, and the catch
                            // below logs it and leaves the target unchanged.
                            scalarName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Bypass").InnerText;
                            break;
                        case SharedEnums.eScalerModeID.VNR:
                            // The VNR mode is shown with the MatchDef label.
                            scalarName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/MatchDef").InnerText;
                            break;
                        case SharedEnums.eScalerModeID.SETDEF:
                            scalarName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/SetDef").InnerText;
                            break;
                    }

                    return scalarName;
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed so that a bad value or missing label never
                // reaches the binding engine.
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Binding this converter TwoWay has no effect on the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
