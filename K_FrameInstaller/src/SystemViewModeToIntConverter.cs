using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;

namespace K_FrameInstaller
{
    /// <summary>
    /// Represents a value converter that performs the conversion between an integer value and SystemViewModes mode.
    /// </summary>
    public class SystemViewModeToIntConverter : IValueConverter
    {
        #region IValueConverter

        /// <summary>
        /// Convert SystemViewModes to an int 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // Unboxing needs the exact boxed type. An enum boxed as SystemViewModes fails the
                // (int) cast, is logged, and gives 0.
                return (int)value;
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert {0} to int: {1}",
                                                              value, ex.ToString()),ex);

            }

            // 0 is the fallback for null or wrong-typed input.
            return 0;
        }

        /// <summary>
        /// Convert Back : converts int into a SystemViewModes mode
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only a boxed SystemViewModes passes this unboxing. A boxed int throws, so a
                // value such as 1 from an int source ends up as TreeViewMode.
                return (K_FrameInstaller.WindowConfig.SystemViewModes)value;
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
