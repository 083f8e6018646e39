/*
 * Produces the title text for the conversion panel from the resource state in values[0] and the
 * scaler mode in values[1]. A ModIPConfig state overrides the mode and gets its own localized
 * title. Otherwise the mode picks a localized name, or a fixed word for MatchSync and Gearbox.
 * Unlisted modes give an empty title.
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
    public class TitleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) &&
                    parameter != null)
                {
                    var title = string.Empty;
                    // The value order is the reverse of MatchSetDefKnobVisibilityConverter, which
                    // reads the resource state from values[1], so each multi-binding must match
                    // its own converter.
                    if ((ePhysicalResourceState)values[0] == ePhysicalResourceState.ModIPConfig)
                    {
                        title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/ModIPConfig").InnerText;
                    }
                    else
                    {
                        switch ((eScalerModeID)Enum.ToObject(typeof(eScalerModeID), values[1]))
                        {
                            case eScalerModeID.Bypass:
                                title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Bypass").InnerText;
                                break;
                            case eScalerModeID.MatchDef:
                                title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/MatchDef").InnerText;
                                break;
                            case eScalerModeID.MatchSync:
                                // MatchSync and Gearbox use literal strings, so these titles do
                                // not change with the selected language.
                                title = "MatchSync";
                                break;
                            case eScalerModeID.SetDef:
                                title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/SetDef").InnerText;
                                break;
                            case eScalerModeID.Gearbox:
                                title = "Gearbox";
                                break;
                            // Custom and any other unlisted mode leave the title empty, so the
                            // header shows blank text.
                            default:
                                break;
                        }
                    }

                    
                    return title;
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
