/*
 * Sends panel I/O configuration commands through a UCPP provider and reads panel configuration
 * properties. Each Send method builds a list of string key/value pairs and calls a named function
 * on the provider supplied to the constructor. Any exception is logged and swallowed, so callers
 * get no failure signal. The getters look properties up by composed key in the PanelConfig
 * singleton state, which is a different source from the Panel state that PCUConfig reads. Every
 * getter looks its property up again on each read.
 */
using System;
using System.Collections.ObjectModel;
using Devices.UcppDotNet;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Class in charge of UCPP 
    /// </summary>
    public class PCUConfigClass
    {
        /// <summary>
        /// The constructor does not check this for null. With a null provider, every Send call
        /// throws inside its try block and the exception is only logged.
        /// </summary>
        private UCPPProviderClass ucppProvider;

        public PCUConfigClass(UCPPProviderClass ucppProvider)
        {
            this.ucppProvider = ucppProvider;
        }

        /// <summary>
        /// Set the I/O configuration - - set the IP address or MFD.
        /// </summary>
        /// <param name="workplace">Workplace selected</param>
        /// <param name="ipAdd">IP Address</param>
        public void SendMfdAdd(int workplace, string ipAdd)
        {
            try
            {
                // Every value is sent as a string. For workplace 2, WPID is "2", MFDID is "MISS2"
                // and WORKDIR is "data/MISS2". The type, version, interface type and network
                // interface are fixed.
                ParameterListDotNet param = new ParameterListDotNet();
                param.AddValue("WPID", workplace.ToString());
                param.AddValue("MFDID", "MISS" + workplace.ToString());
                param.AddValue("TYPE", "Kayenne");
                param.AddValue("VERSION", "1.0");
                param.AddValue("WORKDIR", "data/MISS" + workplace.ToString());
                param.AddValue("IFCTYPE", "direct");
                param.AddValue("IPADDR", ipAdd);
                param.AddValue("NETWORKIFC", "eth0");

                ucppProvider.CallFunctionId("PANEL.MFD.ADD", param);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Remove the configuration for I/O setup - remove IP address or MFD.
        /// </summary>
        /// <param name="workplace"></param>
        public void SendMfdRemove(int workplace)
        {
            try
            {
                // Builds the same MFDID that SendMfdAdd builds for this workplace, for example
                // "MISS1" for workplace 1.
                ParameterListDotNet param = new ParameterListDotNet();
                param.AddValue("WPID", workplace.ToString());
                param.AddValue("MFDID", "MISS" + workplace.ToString());

                ucppProvider.CallFunctionId("PANEL.MFD.REMOVE", param);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same call as SendMfdRemove, except the MFDID is "MISS" with no workplace number
        /// appended.
        /// </summary>
        public void SendDefaultMfdRemove(int workplace)
        {
            try
            {
                ParameterListDotNet param = new ParameterListDotNet();
                param.AddValue("WPID", workplace.ToString());
                param.AddValue("MFDID", "MISS");

                ucppProvider.CallFunctionId("PANEL.MFD.REMOVE", param);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Assign work palce to ports 
        /// </summary>
        /// <param name="workplace">workplace</param>
        /// <param name="port">port number</param>
        public void SendPortConfigAssignWp(int workplace, int port)
        {
            try
            {
                ParameterListDotNet param = new ParameterListDotNet();
                param.AddValue("WPID", workplace.ToString());
                param.AddValue("PORT", port.ToString());
                // The workplace and port go out as decimal strings, for example WPID "1" and PORT
                // "3".
                ucppProvider.CallFunctionId("PANEL.PORT.CONFIG.ASSIGN_WP", param);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unassigned work palce to selected ports 
        /// </summary>
        /// <param name="port">port number</param>
        public void SendPortConfigUnassign(int port)
        {
            try
            {
                ParameterListDotNet param = new ParameterListDotNet();
                // Only the port is sent, with no workplace id.
                param.AddValue("PORT", port.ToString());
                ucppProvider.CallFunctionId("PANEL.PORT.CONFIG.UNASSIGN", param);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Get list of ports assigned to workplace.
        /// </summary>
        /// <param name="workplace">workpalce number</param>
        /// <returns></returns>
        public ObservableCollection<PanelDeviceProperty> GetWpPortList(int workplace)
        {
            // The port count is fixed at eight, so the keys run from PORTLIST0 to PORTLIST7.
            int portCount = 8;

            ObservableCollection<PanelDeviceProperty> tempList = new ObservableCollection<PanelDeviceProperty>();
            try
            {
                // Workplace 1 with x equal to 3 gives the key "PANEL.WP1.PORTLIST3". If a lookup
                // throws, the exception is logged and the partly filled list is returned.
                for (int x = 0; x < portCount; x++)
                {
                    PanelDeviceProperty enable = PanelConfig.Instance.State["PANEL.WP" + workplace.ToString() + ".PORTLIST" + x.ToString()];
                    tempList.Add(enable);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return tempList;
        }

        /// <summary>
        /// Each read builds a new collection, so a binding gets a fresh list instance every time.
        /// </summary>
        public ObservableCollection<PanelDeviceProperty> Wp1PortList
        {
            get { return GetWpPortList(1); }
        }

        public ObservableCollection<PanelDeviceProperty> Wp2PortList
        {
            get { return GetWpPortList(2); }
        }

        public PanelDeviceProperty Wp1MFDCount
        {
            get { return PanelConfig.Instance.State["PANEL.WP1.MFDCOUNT"]; }
        }

        public PanelDeviceProperty Wp2MFDCount
        {
            get { return PanelConfig.Instance.State["PANEL.WP2.MFDCOUNT"]; }
        }


        public PanelDeviceProperty Wp1MFDIP
        {
            get { return PanelConfig.Instance.State["PANEL.WP1.MFD0.IPADDR"]; }
        }

        public PanelDeviceProperty Wp2MFDIP
        {
            get { return PanelConfig.Instance.State["PANEL.WP2.MFD0.IPADDR"]; }
        }

        public PanelDeviceProperty Wp1MFDID
        {
            get { return PanelConfig.Instance.State["PANEL.WP1.MFD0"]; }
        }

    }
}
