/*
 * Builds the text for a multi-binding from a crop flag and an optional label. When values[0]
 * converts to true, the localized crop caption is appended to the label; otherwise the label alone
 * is returned. Any failure is logged and leaves the binding unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup
{
    public class CropModeSuiteConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {

                    // System.Convert.ToBoolean accepts bools, numbers and "True"/"False" strings;
                    // a value it cannot convert throws and is caught below.
                    var b = System.Convert.ToBoolean(values[0]);
                    if (b)
                    {
                        var cropModeTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Crop").InnerText;

                        if (values.Length > 1)
                        {
                            // Example: label "1080i" with the flag set gives "1080i", then four
                            // spaces, then the crop caption.
                            return values[1] + "    " + cropModeTxt;
                        }

                        return cropModeTxt;
                    }

                    if (values.Length > 1)
                    {
                        return values[1];
                    }

                    return "";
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
