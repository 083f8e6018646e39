/*
 * Chooses the localized caption for the Replace/Install button from two bound values: the software
 * option collection and a slot index convertible by Convert.ToInt32, such as "3". If that slot's
 * AuthCode is non-empty the Replace text is returned, otherwise the Install text. An empty
 * collection or values that fail Converters.IsValueValid yield Binding.DoNothing, and an index
 * outside the collection throws, is logged, and also yields DoNothing.
 */
using LogNut;
using MMS_Master.Localization;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SoftwareOptItem = Devices.ListSoftwareOpt.SoftwareOptItem;

namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    public class ReplaceOrInstallButtonConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    var option = (ObservableCollection<SoftwareOptItem>)values[0];

                    if (option.Count != 0)
                    {
                        if (option[System.Convert.ToInt32(values[1])].AuthCode != "")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/Replace").InnerText;
                        else
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/InstallOption/Install").InnerText;
                    }
                }
                return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }
}
