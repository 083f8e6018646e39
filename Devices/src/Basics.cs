/*
 * Two device classes built on DeviceBase, each a set of read-only accessors that look up entries
 * in the inherited State by property ID. Every getter indexes State again on each access, and
 * neither class stores anything of its own. Editor also declares the port, port-number and
 * baud/parity device interfaces, with its serial settings held in State entries whose IDs are the
 * tally members.
 */
using LogNut;
using SharedEnums;
using CsLib;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// Exposes two entries of the inherited State. DeviceName uses the STATUS_CONTROL ID, and
    /// DveType uses AUX_STATUS1.
    /// </summary>
    public class DveDeviceType : Devices.CplParameters.DeviceBase
    {
        public DveDeviceType(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        /// <summary>
        /// Editor below uses the same STATUS_CONTROL ID for its own DeviceName.
        /// </summary>
        public IProperty DeviceName
        {
            get
            {
                return this.State[E_PID.STATUS_CONTROL];
            }
        }
        public IProperty DveType
        {
            get
            {
                return this.State[E_PID.AUX_STATUS1];
            }
        }
    }

    /// <summary>
    /// Maps the serial settings onto tally IDs: TALLY_SET holds the port number, TALLY2 the baud
    /// rate and TALLY3 the parity.
    /// </summary>
    public class Editor : Devices.CplParameters.DeviceBase, IPortDevice, IPortNumDevice, IBaudParityDevice
    {
        /// <summary>
        /// Constructs a new Editor class instance.
        /// </summary>
        public Editor(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        public IProperty DeviceName
        {
            get
            {
                return this.State[E_PID.STATUS_CONTROL];
            }
        }
        public IProperty SerialPortNum
        {
            get
            {
                return this.State[E_PID.TALLY_SET];
            }
        }

        public IProperty SerialPortParity
        {
            get
            {
                return this.State[E_PID.TALLY3];
            }
        }
        public IProperty SerialPortBaudrate
        {
            get
            {
                return this.State[E_PID.TALLY2];
            }
        }
    }
}
