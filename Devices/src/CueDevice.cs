/*
 * Exposes a cue device's serial port, machine control, protocol, device IP and enable settings as
 * entries of its State table, and owns a Cues object. The constructor also subscribes
 * OnWhatSuiteAmIPropertyChanged to changes of the global WhatSuiteAmI property.
 */
using System;
using Devices.CplParameters;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class CueDevice : DeviceBase, IPortDevice, IPortNumDevice, IBaudParityDevice
    {
        Cues extra;

        //!-----------------------------------
        public CueDevice(string Name, E_DID DID) //ctor
            : base(Name, DID, true)
        {
            // Exceptions are logged and swallowed, so the device is still built when a step fails.
            // Extra is null only if the Cues constructor threw; a failed cast leaves Extra set but
            // attaches no listener.
            try
            {
                // String.Format with no arguments returns its text unchanged.
                extra = new Cues(String.Format("Cues"));
                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public Cues Extra { get { return extra; } }       


        //------------------------------------
        public IProperty DeviceName { get { return State[SharedEnums.E_PID.TxtSerialDeviceName]; } }
        
        /// <summary>
        /// Each property looks up State by its E_PID on every access; nothing is cached here.
        /// </summary>
        public IProperty MachineControl { get { return State[SharedEnums.E_PID.TxtSerialMachineControl]; } }

        public IProperty VtrIfProtocol{get{return State[SharedEnums.E_PID.VtrcmdVtrIfProtocol];}}

        public IProperty SerialPortNum { get { return State[SharedEnums.E_PID.OctetSerialPortNum]; } }

        public IProperty OmnibusDeviceIPAddress { get { return State[SharedEnums.E_PID.TxtOmnibusDeviceIP]; } }

        public IProperty SerialPortParity { get { return State[SharedEnums.E_PID.OctetSerialPortParity]; } }

        public IProperty SerialPortBaudrate { get { return State[SharedEnums.E_PID.OctetSerialPortBaudRate]; } }

        public IProperty SerialPortTimecodeMode { get { return State[SharedEnums.E_PID.OctetSerialPortTimecodeMode]; } }

        public IProperty Enabled { get { return State[SharedEnums.E_PID.BoolDeviceEn]; } }
    }
}
