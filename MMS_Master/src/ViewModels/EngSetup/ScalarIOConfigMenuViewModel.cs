/*
 * Two WPF multi-value converters decide whether a scaler format button or a line-rate button is
 * enabled, using the bound input state and the ConverterParameter that names the button. Each
 * returns true or false, or Binding.DoNothing when the values fail Converters.IsValueValid, the
 * parameter is null, or conversion throws, in which case the exception is logged. The format
 * converter reduces line rate and aspect ratio to two 16x9/4x3 shapes and enables only formats
 * that resolve a mismatch between them. The line-rate converter first excludes 720 and 1080 for
 * certain video modes, then applies enable-all and set-def rules.
 */
using System;
using MMS_Master.Models.EngSetup;
using System.Windows.Data;
using SharedEnums;
using LogNut;
using MMS_Master.Pages;
using System.Windows;
using CsLib;

namespace MMS_Master.ViewModels.EngSetup
{
    public class ScalarFormatButtonIsEnabledConverter : IMultiValueConverter
    {
        /// <summary>
        /// Value[0]: ModIOConfigModel SetDef
        /// Value[1]: InputRate  
        /// Value[2]: InputAspectRatio
        /// Parameter: eScalerFormat
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) && parameter != null)
                {
                    // If values[0] is not a ModIOConfigModel, setDef is null, the IsSetDef read
                    // throws, and the catch returns Binding.DoNothing.
                    ModIOConfigModel setDef = values[0] as ModIOConfigModel;
                    // Enum.ToObject accepts boxed enums or integral values; any other type throws
                    // and is handled by the catch.
                    E_ScalerLineRate InputRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), values[1]);
                    eVideoAspect InputAspectRatio = (eVideoAspect)Enum.ToObject(typeof(eVideoAspect), values[2]);
                    eScalerFormat ButtonRate = (eScalerFormat)Enum.ToObject(typeof(eScalerFormat), parameter);
                    eARCFormatType EnumInputRate;
                    eARCFormatType EnumInputAspectRatio = eARCFormatType.Unknown;

                    // With IsSetDef the roles swap: the aspect ratio sets EnumInputRate and the
                    // line rate sets EnumInputAspectRatio. Example: E_720 with a non-16x9 aspect
                    // gives rate 4x3 and aspect 16x9, so Center and Crop are enabled.
                    if (setDef.IsSetDef)
                    {
                        EnumInputRate = (InputAspectRatio == eVideoAspect.AR_16X9) ? eARCFormatType.VidFmtType_16x9 : eARCFormatType.VidFmtType_4x3;

                        EnumInputAspectRatio = eARCFormatType.Unknown;

                        // E_720 maps to 16x9 and the listed rates to 4x3; any other rate stays
                        // Unknown, which matches neither check below, so every format button is
                        // disabled.
                        if (InputRate == E_ScalerLineRate.E_720)
                            EnumInputAspectRatio = eARCFormatType.VidFmtType_16x9;
                        else if (InputRate == E_ScalerLineRate.E_625 ||
                            InputRate == E_ScalerLineRate.E_525 || InputRate == E_ScalerLineRate.E_1080 ||
                            InputRate == E_ScalerLineRate.E_1080p || InputRate == E_ScalerLineRate.E_2160p)
                            EnumInputAspectRatio = eARCFormatType.VidFmtType_4x3;

                    }
                    else
                    {

                        EnumInputRate = eARCFormatType.Unknown;
                        // Without set-def the line rate gives the source shape. Example: E_1080
                        // with AR_16X9 gives rate 4x3 and aspect 16x9, enabling Center and Crop.
                        if (InputRate == E_ScalerLineRate.E_720)
                            EnumInputRate = eARCFormatType.VidFmtType_16x9;
                        else if (InputRate == E_ScalerLineRate.E_625 ||
                            InputRate == E_ScalerLineRate.E_525 || InputRate == E_ScalerLineRate.E_1080 ||
                            InputRate == E_ScalerLineRate.E_1080p || InputRate == E_ScalerLineRate.E_2160p)
                            EnumInputRate = eARCFormatType.VidFmtType_4x3;

                        EnumInputAspectRatio = (InputAspectRatio == eVideoAspect.AR_16X9) ? eARCFormatType.VidFmtType_16x9 : eARCFormatType.VidFmtType_4x3;
                    }

                    // A 16x9 source on a 4x3 target enables only LetterBox and Scaled.
                    if (EnumInputRate == eARCFormatType.VidFmtType_16x9 && EnumInputAspectRatio == eARCFormatType.VidFmtType_4x3)
                    {
                        if (ButtonRate == eScalerFormat.LetterBox || ButtonRate == eScalerFormat.Scaled)
                            return true;
                        return false;
                    }

                    if (EnumInputRate == eARCFormatType.VidFmtType_4x3 && EnumInputAspectRatio == eARCFormatType.VidFmtType_16x9)
                    {
                        if (ButtonRate == eScalerFormat.Center || ButtonRate == eScalerFormat.Crop)
                            return true;
                        return false;
                    }

                    // Matching shapes or an Unknown on either side disable every format button.
                    return false;
                }

                // Binding.DoNothing leaves the target property at its current value.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
            
        }

        /// <summary>
        /// Returns a single Binding.DoNothing, so nothing is written back to the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    public class ScalarLineRateButtonIsEnabledConverter : IMultiValueConverter
    {
        /// <summary>
        /// Value[0]: isEnableAll
        /// Value[1]: Is IO SetDef
        /// Value[2]: InputRate
        /// Value[3]: Input VideoMode
        /// Parameter: E_ScalerLineRate 
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) && parameter != null)
                {
                    E_ScalerLineRate ButtonScalerLine = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), parameter);
                    bool isEnableAll = System.Convert.ToBoolean(values[0]);
                    bool isSetDef = System.Convert.ToBoolean(values[1]);
                    E_ScalerLineRate InputRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), values[2]);
                    eFrameVideoMode videomode = (eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), values[3]);

                    // This check runs before isEnableAll, so for these modes the E_720 and E_1080
                    // buttons stay disabled even when enable-all is true.
                    switch(videomode)
                    {
                        case eFrameVideoMode.eFVM_720p_5994_ST296:
                        case eFrameVideoMode.eFVM_720p_60_ST296:
                        case eFrameVideoMode.eFVM_1080p_5994_RP_211:
                        case eFrameVideoMode.eFVM_1080p_60_SMPTE_274:
                        case eFrameVideoMode.eFVM_1080p_50_SMPTE_274:
                        case eFrameVideoMode.eFVM_1080p_30_SMPTE_274:
                        case eFrameVideoMode.eFVM_1080p_25_SMPTE_274:
                        case eFrameVideoMode.eFVM_1080p_24_SMPTE_274:
                        case eFrameVideoMode.eFVM_2160p_30_SMPTE_2036:
                            if (ButtonScalerLine == E_ScalerLineRate.E_720 || ButtonScalerLine == E_ScalerLineRate.E_1080)
                                return false;
                            break;
                    }

                    // Enable-all turns on every button the video-mode check above did not exclude.
                    if (isEnableAll)
                        return true;
                    else if (isSetDef)
                    {
                        // Under set-def a 720 or 1080 input enables only the E_720 and E_1080
                        // buttons. Example: input E_1080 enables button E_720 but not E_625.
                        if (InputRate == E_ScalerLineRate.E_720 || InputRate == E_ScalerLineRate.E_1080)
                        {
                            switch (ButtonScalerLine)
                            {
                                case E_ScalerLineRate.E_720:
                                case E_ScalerLineRate.E_1080:
                                    return true;
                                default:
                                    return false;
                            }
                        }

                        if (InputRate == E_ScalerLineRate.E_525 || InputRate == E_ScalerLineRate.E_625 || InputRate == E_ScalerLineRate.E_1080p || InputRate == E_ScalerLineRate.E_2160p)
                        {
                            // Equals compares the boxed enum values, so only the button equal to
                            // the input rate is enabled.
                            if (ButtonScalerLine.Equals(InputRate))
                                return true;
                            return false;
                        }
                        // Under set-def any input rate not listed above disables every line-rate
                        // button.
                        return false;
                    }
                    // With neither enable-all nor set-def, every button not excluded by the
                    // video-mode check is enabled.
                    return true;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }

        /// <summary>
        /// As in the format converter, a single Binding.DoNothing means nothing is written back to
        /// the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
