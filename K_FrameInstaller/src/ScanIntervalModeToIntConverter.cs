using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;

namespace K_FrameInstaller
{
    /// <summary>
    /// Represents a value converter that performs the conversion between an integer value and ScanIntervalMode mode.
    /// </summary>
    public class ScanIntervalModeToIntConverter : IValueConverter
    {
        #region IValueConverter

        /// <summary>
        /// Convert ScanIntervalMode to an int 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // Same unboxing rule: only a boxed int passes, and a boxed ScanIntervalMode
                // throws, is logged and gives 0.
                return (int)value;
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert {0} to int: {1}",
                                                              value, ex.ToString()),ex);
            }

            return 0;
        }

        /// <summary>
        /// Convert Back : converts int into a ScanIntervalMode mode
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A boxed int fails this cast, is logged, and gives Mode_Manual.
                return (WindowConfig.ScanIntervalMode)value;
            }
            catch (Exception ex)
            {
                LogManager.LogException(String.Format("Fail to convert  {0} to bool: {1}",
                                                      value, ex.ToString()),ex);
            }

            return K_FrameInstaller.WindowConfig.ScanIntervalMode.Mode_Manual;
        }
        #endregion IValueConverter
    }
}
