using System;
using System.Windows.Data;
using LogNut;
using System.Net;
using Devices.CplParameters;
using Devices;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Special converter for Clip Store tab
    /// </summary>
    public class ClipTabIsEnabledConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Takes Clip Store IPAddress, 2DPM Enable, number of 2DPM channels, and Clip store Enable as inputs, outputs Bool
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Values that are not yet valid keep the tab disabled.
                if (!Converters.IsValueValid(values))
                {
                    return false;
                }
                // The address comes from the system configuration, not from values[0].
                uint ip = System.Convert.ToUInt32(SystemResources.Frame.SystemConfig.ClipStoreIPAddress.Property);
                string ipAddress = new IPAddress(ip).ToString();
                bool is2dpm = System.Convert.ToBoolean(values[1]);
                int busID2D = System.Convert.ToInt32(values[2]);
                bool clipOn = System.Convert.ToBoolean(values[3]);

                // Only a values[2] of 2 or 4 counts.
                bool config2D = (busID2D == 2 || busID2D == 4);//2MI PGM 1 ~ 2

                if (ipAddress != null && ipAddress != string.Empty && ipAddress != "0.0.0.0" && is2dpm != false && config2D)
                {
                    if (clipOn) return true; //IP is good, 2DPM is on, background is PGM 1 or 2
                }

                // The loopback address enables the tab whatever the other inputs are.
                if (ipAddress == "127.0.0.1") return true; //Simulation!

                return false;   //No support
            }
            catch (Exception ex)
            {
                // Any conversion failure is logged and disables the tab.
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Convert back not needed by UI
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the sources unchanged.
            return new object[] { Binding.DoNothing };
        }
        #endregion
    }
}
