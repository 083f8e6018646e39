/*
 * A one-way WPF value converter that turns a boolean into a localized label chosen by the
 * binding's "Base" or "Wash" parameter. True gives the Shad or Glow text and false gives the Base
 * or Wash text, each looked up in LocalizationMgr. Any exception, including a non-bool value or
 * non-string parameter failing its cast, is logged and the target is left unchanged.
 */
using System; 
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Data; 
using MMS_Master.Localization;

namespace MMS_Master.Pages
{
    public class ColorLabelConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // In the designer the plain Base or Wash label is returned before the value is
                // read, so the label shows even with no bound data.
                if (SystemResources.IsInDesignMode)
                {
                    if ((string)parameter == "Base")
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Base").InnerText;
                    else if ((string)parameter== "Wash")
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Wash").InnerText;
                }

                if (value != null)
                {
                    // For example, true with parameter "Wash" reads the Glow node, and false with
                    // "Wash" reads the Wash node.
                    if ((bool)value)
                    {
                        if ((string)parameter == "Base")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Shad").InnerText;
                        else if ((string)parameter == "Wash")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Glow").InnerText;
                    }
                    else
                    {
                        if ((string)parameter == "Base")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Base").InnerText;
                        else if ((string)parameter == "Wash")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Wash").InnerText;
                    }
                    // A parameter other than "Base" or "Wash" matches no branch, so the target
                    // keeps its current value.
                    return Binding.DoNothing;
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
           
        }


        /// <summary>
        /// The target is never written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
