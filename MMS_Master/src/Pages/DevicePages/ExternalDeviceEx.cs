/*
 * Wraps an ExternalDevice for binding. Most properties forward to the wrapped device or its Extra
 * and are read fresh on every access, so they always reflect the current Dev. LinksPairing and
 * GangsPairing are local strings that raise PropertyChanged when set. Replacing Dev raises no
 * notification, so bindings on forwarded properties are not told to refresh. Every forwarded
 * getter dereferences the device, so a null device throws on access.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Devices;

namespace MMS_Master.Pages.DevicePages
{
    [ExcludeFromCodeCoverage] 
    public sealed class ExternalDeviceEx : INotifyPropertyChanged

    {
        /// <summary>
        /// Can be replaced through Dev; forwarded properties then read from the new device.
        /// </summary>
        private Devices.ExternalDevice dev;
        public Devices.ExternalDevice Dev
        {
            get
            {
                return dev;
            }
            set
            {
                dev = value;
            }
        }
        /// <summary>
        /// Start as empty strings, so bindings never see null before the first assignment.
        /// </summary>
        private string links = String.Empty;
        private string gangs = String.Empty;
        public ExternalDeviceEx(Devices.ExternalDevice d)
        {
            dev = d;
        }

        public string LinksPairing
        {
            get { return links; }
            // Notifies on every set, even when the value is unchanged.
            set { links = value; OnPropertChanged("LinksPairing"); }
        }
        public string GangsPairing
        {
            get { return gangs; }
            set { gangs = value; OnPropertChanged("GangsPairing"); }
        }
        public Devices.ExternalDeviceInfo Extra
        {
            get
            {
                return dev.Extra;
            }
        }
        public SharedEnums.E_DID DID //Main ID
        {
            get
            {
                return dev.DID;
            }
        }

        public int ID //Main ID
        {
            get
            {
                return dev.ID;
            }
        }

        public string Name
        {
            get
            {
                return dev.Name;
            }
        }

        /// <summary>
        /// Comes from dev.Extra.LogicalDeviceName, while the other IProperty members come from the
        /// device itself.
        /// </summary>
        public IProperty DeviceName
        {
            get { return dev.Extra.LogicalDeviceName; }
        }

        public IProperty MachineControl
        {
            get { return dev.MachineControl; }
        }

        public IProperty VtrIfProtocol
        {
            get { return dev.VtrIfProtocol; }
        }

        public IProperty SerialPortNum
        {
            get { return dev.SerialPortNum; }
        }

        public IProperty SerialPortTimecodeMode
        {
            get { return dev.SerialPortTimecodeMode; }
        }

        public IProperty Enabled
        {
            get { return dev.Enabled; }
        }
        public IProperty OmnibusDeviceIPAddress
        {
            get { return dev.OmnibusDeviceIPAddress; }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
     
        /// <summary>
        /// PropertyChanged event handler
        /// </summary>
        private void OnPropertChanged(string name)
        {
            // Copies the handler to a local first, so a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
