/*
 * Picks the short source-field text shown for a parameter group, chosen by the ConverterParameter.
 * "Input" yields the input name. Anything else yields the config name or, when that is empty, the
 * type string in values[1]. Names are clipped to fixed widths.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using MMS_Master.Localization;
using MMS_Master.Pages;
using MMS_Master.Properties;

namespace MMS_Master.ViewModels.EngSetup
{
    public class EnchiladaParamGrpSourceFieldConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) &&
                    parameter != null)
                {
                    // The values are read by position, so the binding must supply input name, type
                    // and config name in that order. Fewer than three values throws, and the catch
                    // logs it and returns DoNothing.
                    var useCase = parameter.ToString();
                    var inputName = values[0].ToString();
                    var crsType = values[1].ToString();
                    var configName = values[2].ToString();

                    if (useCase.Equals("Input"))
                    {
                        // Input names keep at most 8 characters, e.g. "Camera_Left" becomes
                        // "Camera_L".
                        if (inputName.Length > 8)
                        {
                            return inputName.Substring(0, 8);
                        }

                        return inputName;
                    }

                    //useCase Config
                    if (!string.IsNullOrEmpty(configName))
                    {
                        // Config names keep at most 6 characters, e.g. "Studio5A" becomes
                        // "Studio"; an empty config name falls through to the type string.
                        if (configName.Length > 6)
                        {
                            return configName.Substring(0, 6);
                        }

                        return configName;
                    }

                    return crsType;
                }

                return Binding.DoNothing;
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
