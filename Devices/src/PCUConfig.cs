/*
 * Exposes the MFD IP addresses of workplaces 1 and 2. Each read looks the property up by key in
 * the Panel singleton's state.
 */
using Devices;

namespace Devices
{
    /// <summary>
    /// Class in charge of I/O Ports
    /// </summary>
    public class PCUConfig
    {
        public PCUConfig()
        {

        }

        public PanelDeviceProperty Wp1MFDIP
        {
            get { return Panel.Instance.State["PANEL.WP1.MFD0.IPADDR"]; }
        }

        public PanelDeviceProperty Wp2MFDIP
        {
            get { return Panel.Instance.State["PANEL.WP2.MFD0.IPADDR"]; }
        }
    }
}
