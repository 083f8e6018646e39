/*
 * Picks the detail-pane data template for the device currently selected in the main view model,
 * looking it up by resource key on the application. Convert does not read the bound value. The
 * selection comes from the MainWindowVM singleton, so the template matches only while that
 * selection is kept current, as MainWindowView does from its tree. ConvertBack unboxes the value
 * as a SystemViewModes and falls back to TreeViewMode when that cast fails.
 */
using K_FrameInstaller.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;
using K_FrameInstaller.ViewModels;

namespace K_FrameInstaller
{
    public class DeviceInfoTemplateConverter : IValueConverter
    {
        #region IValueConverter

        /// <summary>
        /// Selects the data template for the currently selected device
        /// </summary>
        public object Convert(
            object value, 
            System.Type targetType, 
            object parameter, 
            System.Globalization.CultureInfo culture)
        {

            try
            {
                var currentItem = MainWindowVM.Instance().SelectedDevice;
                // A DeviceModel gets the device template and a DeviceGroupModel gets the group
                // template. Any other selection, including null, falls through to the group
                // template below.
                if (currentItem is DeviceModel)
                {
                    return Application.Current.FindResource("DeviceInfoDataTemplate") as DataTemplate;
                }else if (currentItem is DeviceGroupModel)
                {
                    return Application.Current.FindResource("DeviceGroupInfoDataTemplate") as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // After logging, the code still reaches the group-template lookup below.
                LogManager.LogException(String.Format("Fail to convert {0} to int: {1}",
                                                              value, ex.ToString()),ex);

            }

            // fail case
            return Application.Current.FindResource("DeviceGroupInfoDataTemplate") as DataTemplate;
        }

        /// <summary>
        /// Convert Back : converts the value into a SystemViewModes mode
        /// </summary>
        public object ConvertBack(
            object value, 
            System.Type targetType, 
            object parameter, 
            System.Globalization.CultureInfo culture)
        {
            try
            {
                return (WindowConfig.SystemViewModes)value;
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert  {0} to bool: {1}",
                                                      value, ex.ToString()),ex);
            }

            return K_FrameInstaller.WindowConfig.SystemViewModes.TreeViewMode;
        }
        #endregion IValueConverter
    }
}
