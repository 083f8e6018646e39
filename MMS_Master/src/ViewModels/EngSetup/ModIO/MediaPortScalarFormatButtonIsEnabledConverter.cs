/*
 * Decides whether a scaler format button is enabled. It classifies the group side and the display
 * side of a media port as SD or HD, and enables only the formats that bridge a mismatch between
 * them. The binding supplies the ModIOConfigModel, the scaler line rate and the aspect ratio in
 * that order, and the button's own eScalerFormat comes as the parameter.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using MMS_Master.Pages;
using MMS_Master.Models.EngSetup;
using SharedEnums;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class MediaPortScalarFormatButtonIsEnabledConverter : IMultiValueConverter
    {               
        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) && parameter != null)
                {
                    // If this element has another type, the result here is null and the IsSetDef
                    // read below throws; the exception is logged and the button state stays
                    // unchanged.
                    var modIOConfigModel = values[0] as ModIOConfigModel;
                    var lineRateInput = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), values[1]);
                    var aspectRatioInput = (eVideoAspect)Enum.ToObject(typeof(eVideoAspect), values[2]);                    
                    var btnParam = (eScalerFormat)Enum.ToObject(typeof(eScalerFormat), parameter);
                    eARCFormatType grpFormat;
                    eARCFormatType dispFormat = eARCFormatType.ARC_ERROR;
                    // IsSetDef swaps the roles of the two inputs: when set, the aspect ratio gives
                    // the group format and the line rate gives the display format; otherwise the
                    // line rate gives the group format and the aspect ratio gives the display
                    // format.
                    if (modIOConfigModel.IsSetDef)
                    {
                        if (aspectRatioInput == eVideoAspect.FOUR_BY_THREE)
                            grpFormat = eARCFormatType.ARC_SD;
                        else
                            grpFormat = eARCFormatType.ARC_HD;

                        dispFormat = eARCFormatType.ARC_ERROR;
                        
                        // A line rate outside the SD and HD lists leaves ARC_ERROR, which matches
                        // neither mismatch below and so disables every format button.
                        if (lineRateInput == E_ScalerLineRate.SCLR_SD)
                        {
                            dispFormat = eARCFormatType.ARC_SD;
                        }
                        else if (lineRateInput == E_ScalerLineRate.SCLR_SD_16X9 ||
                            lineRateInput == E_ScalerLineRate.SCLR_720P ||
                            lineRateInput == E_ScalerLineRate.SCLR_1080I ||
                            lineRateInput == E_ScalerLineRate.SCLR_1080P_A ||
                            lineRateInput == E_ScalerLineRate.SCLR_1080P_B)
                        {
                            dispFormat = eARCFormatType.ARC_HD;
                        }

                    }
                    else
                    {
                        grpFormat = eARCFormatType.ARC_ERROR;
                        if (lineRateInput == E_ScalerLineRate.SCLR_SD)
                        {
                            grpFormat = eARCFormatType.ARC_SD;
                        }
                        else if (lineRateInput == E_ScalerLineRate.SCLR_SD_16X9 ||
                            lineRateInput == E_ScalerLineRate.SCLR_720P ||
                            lineRateInput == E_ScalerLineRate.SCLR_1080I ||
                            lineRateInput == E_ScalerLineRate.SCLR_1080P_A ||
                            lineRateInput == E_ScalerLineRate.SCLR_1080P_B)
                        {
                            grpFormat = eARCFormatType.ARC_HD;
                        }

                        if (aspectRatioInput == eVideoAspect.FOUR_BY_THREE)
                            dispFormat = eARCFormatType.ARC_SD;
                        else
                            dispFormat = eARCFormatType.ARC_HD;                        
                    }

                    

                    // Example: with IsSetDef false, line rate SCLR_720P and aspect FOUR_BY_THREE
                    // give an HD group and an SD display, so the pillarbox and cropped left/right
                    // buttons are enabled and the others are disabled.
                    if (grpFormat == eARCFormatType.ARC_HD && dispFormat == eARCFormatType.ARC_SD)
                    {
                        if (btnParam == eScalerFormat.SCALER_PILLARBOX ||
                            btnParam == eScalerFormat.SCALER_CROPPED_LEFT_RIGHT)
                            return true;
                        else
                            return false;
                    }
                    else if (grpFormat == eARCFormatType.ARC_SD && dispFormat == eARCFormatType.ARC_HD)
                    {
                        // In the reverse mismatch, an SD group shown as HD, only the anamorphic
                        // and letterbox buttons are enabled.
                        if (btnParam == eScalerFormat.SCALER_ANAMORPHIC ||
                            btnParam == eScalerFormat.SCALER_LETTERBOX)
                            return true;
                        else
                            return false;
                    }

                    // When both sides match, or either side is ARC_ERROR, every format button is
                    // disabled.
                    return false;
                }

                // Invalid inputs or a missing parameter leave the button's current enabled state
                // as it is.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
        #endregion
    }
}
