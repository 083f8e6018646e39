/*
 * Turns a wipe's flip and mirror flags into a localized label from LocalizationMgr. Flip alone
 * gives the Horz text, mirror alone the Vert text, and both give the Both text. Neither flag gives
 * the fixed "---".
 */
using System;
using System.Windows.Data;
using LogNut;
using MMS_Master.Localization;

namespace MMS_Master.Pages.eDPM
{
    public class MultiplyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // The designer gets the Horz label as sample text.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
                }

                if (Converters.IsValueValid(values))
                {
                    // values[0] is the flip flag and values[1] the mirror flag; Convert.ToBoolean
                    // accepts bools and the strings True and False, and other text throws and ends
                    // in Binding.DoNothing.
                    Boolean IsFlipped = System.Convert.ToBoolean(values[0]);
                    Boolean IsMirrored = System.Convert.ToBoolean(values[1]);

                    if ((IsFlipped == true) && (IsMirrored == false))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;

                    if ((IsFlipped == false) && (IsMirrored == true))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;

                    if ((IsFlipped == true) && (IsMirrored == true))
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;

                    return "---";
                }

                // Rejected input returns null rather than Binding.DoNothing, so the label is
                // cleared.
                return null;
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
