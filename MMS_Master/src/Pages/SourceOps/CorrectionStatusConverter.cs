/*
 * Multi-binding converter that produces the colour-correction status text of an aux bus from the
 * YUV flag, the red, green and blue flags, and the bus type. Only type "A" buses report a status;
 * the text comes from the localization XML, and "---" is used when nothing applies. Design mode
 * returns the YUV/RGB text, while unset inputs or an exception return Binding.DoNothing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MMS_Master.Localization;
using LogNut;

namespace MMS_Master.Pages.SourceOps
{
    public class CorrectionStatusConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // The design-time preview uses the same localization lookup, so it needs
                    // LocalizationMgr to be loaded even in the designer.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText;
                }

                // Only the first four values are checked. values[4] is read without a check: a
                // null there converts to an empty string and gives "---", and an array of only
                // four values throws and is caught.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue && values[1] != null && values[1] != DependencyProperty.UnsetValue && values[2] != null && values[2] != DependencyProperty.UnsetValue && values[3] != null && values[3] != DependencyProperty.UnsetValue)
                {
                    string retStatus;
                    bool statusYUV = System.Convert.ToBoolean(values[0]);
                    bool statusRed = System.Convert.ToBoolean(values[1]);
                    bool statusGreen = System.Convert.ToBoolean(values[2]);
                    bool statusBlue = System.Convert.ToBoolean(values[3]);
                    string auxBusType = System.Convert.ToString(values[4]);

                    // Priority order: YUV together with any of R, G or B gives YUVRGB; otherwise
                    // any of R, G or B gives RGB; otherwise YUV alone gives YUV; otherwise "---".
                    // Example: YUV=false, Green=true on an "A" bus gives the RGB text.
                    if (auxBusType == "A")
                    {
                        if (statusYUV && (statusRed || statusGreen || statusBlue))
                        {
                            retStatus = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText;
                        }
                        else
                        {
                            if (statusRed || statusGreen || statusBlue)
                            {
                                retStatus = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RGB").InnerText;
                            }
                            else
                            {
                                if (statusYUV)
                                {
                                    retStatus = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUV").InnerText;
                                }
                                else
                                {
                                    retStatus = "---";
                                }
                            }
                        }
                    }
                    else
                        retStatus = "---";

                    return retStatus;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
