/*
 * Decides whether an output line rate button is enabled from five bound values, in this order:
 * link error flag, link warning flag, source line rate, frame video mode and physical resource
 * state. The button's own E_ScalerLineRate comes as the parameter. The rules run as a chain of
 * early returns, so the two disabling checks at the top take effect before the link error and link
 * warning branches can enable anything.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using MMS_Master.Pages;
using SharedEnums;
using LogNut;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class MediaPortScalarLineRateButtonIsEnabledConverter : IMultiValueConverter
    {

        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) && parameter != null)
                {
                    var btnParam = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), parameter);
                    // The flags go through Convert.ToBoolean, so either a boxed bool or a
                    // "True"/"False" string works here.
                    var linkError = System.Convert.ToBoolean(values[0]);
                    var linkWarning = System.Convert.ToBoolean(values[1]);
                    var sourceFrameRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), values[2]);
                    var videoFormat = (eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), values[3]);
                    ePhysicalResourceState tempState = (ePhysicalResourceState)Enum.ToObject(typeof(ePhysicalResourceState), values[4]);
                   
                    // Outside the PRS_3G_DEF state, the 2160P, 4K and 1080P/1080 SF buttons are
                    // disabled regardless of link status, so a link error further down cannot
                    // re-enable them.
                    if(tempState != ePhysicalResourceState.PRS_3G_DEF && 
                        (btnParam == E_ScalerLineRate.SCLR_2160P || 
                        btnParam == E_ScalerLineRate.SCLR_4K_2SI || 
                        btnParam == E_ScalerLineRate.SCLR_4K_SDQS ||
                        btnParam == E_ScalerLineRate.SCLR_1080P ||
                        btnParam == E_ScalerLineRate.SCLR_1080_SF))
                    {
                        return false;
                    }

                    // For each of these NTSC frame modes the two SD buttons are disabled, again
                    // before any link check runs.
                    if ((videoFormat == eFrameVideoMode.FRMT_NTSC_2398_PSF) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_2398_SEG_FRAME) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_2398DA_SEG) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_2997_SEG_FRAME) ||                          
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_SF_NON_CAP) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_SF_COMPUTER_NON_CAP) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC) || 
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_SF) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_COMPUTER) ||
                        (videoFormat == eFrameVideoMode.FRMT_NTSC_SF_COMPUTER))
                    {
                            if(btnParam == E_ScalerLineRate.SCLR_SD ||
                                btnParam == E_ScalerLineRate.SCLR_SD_16X9)
                            {
                                return false;
                            }
                    }

                    //This will determine if the Output should be accessible
                    if (linkError)
                    {
                       
                        // With a link error, every button that passed the checks above is enabled,
                        // except the three 4K-class buttons when the frame mode is one of the 625
                        // or 525 variants.
                        if(btnParam == E_ScalerLineRate.SCLR_2160P || 
                            btnParam == E_ScalerLineRate.SCLR_4K_2SI ||
                            btnParam == E_ScalerLineRate.SCLR_4K_SDQS)
                        {
                            if((videoFormat == eFrameVideoMode.FRMT_625) ||
                                (videoFormat == eFrameVideoMode.FRMT_525) ||
                                (videoFormat == eFrameVideoMode.FRMT_625_16X9) ||
                                (videoFormat == eFrameVideoMode.FRMT_525_16X9))
                            {
                                return false;
                            }
                        }
                        return true;
                    }


                    if (linkWarning)
                    {
                        // Under a link warning, only a button that matches the source is enabled:
                        // either SD button for an SD source, and otherwise only the button equal
                        // to the source rate.
                        if (sourceFrameRate == E_ScalerLineRate.SCLR_SD ||
                                sourceFrameRate == E_ScalerLineRate.SCLR_SD_16X9)
                        {
                            switch (btnParam)
                            {
                                case E_ScalerLineRate.SCLR_SD:
                                case E_ScalerLineRate.SCLR_SD_16X9:
                                    return true;
                                default:
                                    return false;
                            }
                        }
                        else
                        {
                            // Example: with source SCLR_1080I, the 1080I button returns true and
                            // the 720P button returns false; a source outside this list disables
                            // every button.
                            switch (sourceFrameRate)
                            {
                                case E_ScalerLineRate.SCLR_720P:
                                case E_ScalerLineRate.SCLR_1080I:
                                case E_ScalerLineRate.SCLR_1080P_A:
                                case E_ScalerLineRate.SCLR_1080P_B:
                                case E_ScalerLineRate.SCLR_1080P:
                                case E_ScalerLineRate.SCLR_2160P:
                                case E_ScalerLineRate.SCLR_4K_2SI:
                                case E_ScalerLineRate.SCLR_4K_SDQS:
                                case E_ScalerLineRate.SCLR_1080_SF:
                                    if (btnParam.Equals(sourceFrameRate))
                                        return true;
                                    else
                                        return false;
                                default:
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        // With neither flag set, all remaining buttons are enabled, except that
                        // the SD buttons are disabled for any frame mode that
                        // PageModelBase.isQuadLinkFrameVideoMode accepts.
                        if (btnParam == E_ScalerLineRate.SCLR_SD ||
                               btnParam == E_ScalerLineRate.SCLR_SD_16X9)
                        {
                            if (PageModelBase.isQuadLinkFrameVideoMode(videoFormat))
                                return false;
                        }
                        
                        return true;
                    }
                    
                }
                // Invalid inputs or a null parameter leave the enabled state unchanged, as does
                // any conversion failure caught below, such as a flag that Convert.ToBoolean
                // cannot parse.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// The enabled state is one-way, so ConvertBack hands back DoNothing and never writes to
        /// the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
        #endregion
    }
}
