/*
 * Turns a positioner setting into a short label: None shows the fixed "---", Manual shows the
 * localized Norm text, and every other value shows the localized Auto text.
 */
using System;
using System.Windows.Data;
using LogNut;
using MMS_Master.Localization;

namespace MMS_Master.Pages.eDPM
{
    public class PositionerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // The designer shows the Norm label as sample text.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
                }

                if (Converters.IsValueValid(value))
                {
                    short power = System.Convert.ToInt16(value);
                    // Numbers with no named member are not rejected; they are neither None nor
                    // Manual, so they show the Auto label.
                    SharedEnums.ePositionerIDType source = (SharedEnums.ePositionerIDType)Enum.ToObject(typeof(SharedEnums.ePositionerIDType), power);

                    if (source == SharedEnums.ePositionerIDType.None)
                        return "---";
                    if (source == SharedEnums.ePositionerIDType.Manual)
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Auto").InnerText;
                }

                // Values rejected by Converters.IsValueValid leave the target unchanged.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
