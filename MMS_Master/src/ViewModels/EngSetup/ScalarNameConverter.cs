/*
 * Translates a scaler mode into its localized display name, looked up in the localization tree
 * under SourceOps/Conversion. Only Bypass, MatchDef and SetDef have names here. Every other mode,
 * such as Custom, yields an empty string rather than leaving the binding unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup
{
    public class ScalarNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // Enum.ToObject converts the bound value into eScalerModeID before the switch,
                    // whether it arrives as the enum or as an integer.
                    var state = (eScalerModeID)Enum.ToObject(typeof(eScalerModeID), value);
                    // Starting from string.Empty is what makes unmatched modes render as blank
                    // text.
                    string matchStatus = string.Empty;
                    switch (state)
                    {
                        case eScalerModeID.Bypass:
                            matchStatus = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Bypass").InnerText;
                            break;
                        case eScalerModeID.MatchDef:
                            matchStatus = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/MatchDef").InnerText;
                            break;
                        case eScalerModeID.SetDef:
                            matchStatus = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/SetDef").InnerText;
                            break;
                        default:
                            break;
                    }
                    return matchStatus;
                }

                // Reached only when the value check fails; in that case the target keeps its
                // previous text.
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
