using System;
using System.Globalization;
using System.Net;
using System.Windows.Data;
using MMS_Master.Localization;
using MMS_Master.Pages.DevicePages;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// The connection text of an external device: its port ("Port n", or "No Port" for -1) when
    /// its machine control and protocol use a port (PageHelper.HasPort), else its IP address.
    /// Values, in order: logical device name, machine control, protocol, serial port number, IP
    /// address (a uint whose lowest byte is the first octet). A missing value (other than the name)
    /// gives an empty text.
    /// </summary>
    public class PDExtDevPortIPConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 5 || !Converters.IsValueValid(new object[] { values[1], values[2], values[3], values[4] }))
            {
                return string.Empty;
            }
            short devType = System.Convert.ToInt16(values[1]);
            short protocol = System.Convert.ToInt16(values[2]);
            if (PageHelper.HasPort(devType, protocol))
            {
                int portState = System.Convert.ToInt32(values[3]);
                if (portState == -1)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/PortsDevices/NoPort").InnerText;
                }
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/PortsDevices/Port").InnerText + " " + (portState - 1);
            }
            return new IPAddress(System.Convert.ToUInt32(values[4])).ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
