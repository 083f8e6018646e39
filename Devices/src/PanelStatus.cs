/*
 * Groups PCU diagnosis properties read from the Panel singleton state: fan-slow flags,
 * power-supply fan faults, power-present and power-off flags, and three temperature faults. Each
 * collection property calls its Get method, which builds a new list on every read. The keys are
 * composed with a one-based index, so list position 0 holds unit 1.
 */
using Devices;
using System.Collections.ObjectModel;
using LogNut;

namespace Devices
{
    public class PanelStatus
    {
        public PanelStatus()
        {
        }

        /// <summary>
        /// Each read returns a new collection, not a cached one.
        /// </summary>
        public ObservableCollection<PanelDeviceProperty> PCUFansSlow
        {
            get { return GetPCUFansSlowStatus(); }
        }

        public ObservableCollection<PanelDeviceProperty> PCUFansFault
        {
            get { return GetPCUFansFaultStatus(); }
        }

        public ObservableCollection<PanelDeviceProperty> PCUPowerPresent
        {
            get { return GetPCUPowerPresentStatus(); }
        }

        public ObservableCollection<PanelDeviceProperty> PCUPowerOFF
        {
            get { return GetPCUPowerOFFStatus(); }
        }

        public PanelDeviceProperty PCUTemperature
        {
            get
            {
                return Panel.Instance.State["PANEL.DIAGNOSIS.STATUS.PCU.TEMPERATURE.FAULT"];
            }
        }

        public PanelDeviceProperty PCUfpgaTemperature
        {
            get
            {
                return Panel.Instance.State["PANEL.DIAGNOSIS.STATUS.PCU.TEMPERATURE.FPGA.FAULT"];
            }
        }

        public PanelDeviceProperty PCUcpuTemperature
        {
            get
            {
                return Panel.Instance.State["PANEL.DIAGNOSIS.STATUS.PCU.TEMPERATURE.CPU.FAULT"];
            }
        }

        /// <summary>
        /// Covers three fans, with x running from 1 to 3. The keys run from
        /// "PANEL.DIAGNOSIS.STATUS.PCU.FAN1.SLOW" to "PANEL.DIAGNOSIS.STATUS.PCU.FAN3.SLOW", in
        /// that order.
        /// </summary>
        public ObservableCollection<PanelDeviceProperty> GetPCUFansSlowStatus()
        {
            ObservableCollection<PanelDeviceProperty> tempList = new ObservableCollection<PanelDeviceProperty>();
            for (int x = 1; x <= 3; x++)
            {
                PanelDeviceProperty slow = Panel.Instance.State["PANEL.DIAGNOSIS.STATUS.PCU.FAN" + x.ToString() + ".SLOW"];
                tempList.Add(slow);
            }
            return tempList;
        }

        /// <summary>
        /// Covers two power supplies, with keys such as
        /// "PANEL.DIAGNOSIS.STATUS.PCU.POWER1.FAN.FAULT".
        /// </summary>
        public ObservableCollection<PanelDeviceProperty> GetPCUFansFaultStatus()
        {
            ObservableCollection<PanelDeviceProperty> tempList = new ObservableCollection<PanelDeviceProperty>();
            for (int x = 1; x <= 2; x++)
            {
                PanelDeviceProperty slow = Panel.Instance.State["PANEL.DIAGNOSIS.STATUS.PCU.POWER" + x.ToString() + ".FAN.FAULT"];
                tempList.Add(slow);
            }
            return tempList;
        }

        /// <summary>
        /// These keys sit under the DIAGNOSIS.INFO branch, not DIAGNOSIS.STATUS like the other
        /// lists.
        /// </summary>
        public ObservableCollection<PanelDeviceProperty> GetPCUPowerPresentStatus()
        {
            ObservableCollection<PanelDeviceProperty> tempList = new ObservableCollection<PanelDeviceProperty>();
            for (int x = 1; x <= 2; x++)
            {
                PanelDeviceProperty slow = Panel.Instance.State["PANEL.DIAGNOSIS.INFO.PCU.POWER" + x.ToString() + ".PRESENT"];
                tempList.Add(slow);
            }
            return tempList;
        }

        /// <summary>
        /// The keys are "PANEL.DIAGNOSIS.STATUS.PCU.POWER1.OFF" and
        /// "PANEL.DIAGNOSIS.STATUS.PCU.POWER2.OFF".
        /// </summary>
        public ObservableCollection<PanelDeviceProperty> GetPCUPowerOFFStatus()
        {
            ObservableCollection<PanelDeviceProperty> tempList = new ObservableCollection<PanelDeviceProperty>();
            for (int x = 1; x <= 2; x++)
            {
                PanelDeviceProperty slow = Panel.Instance.State["PANEL.DIAGNOSIS.STATUS.PCU.POWER" + x.ToString() + ".OFF"];
                tempList.Add(slow);
            }
            return tempList;
        }
    }
}
