
/*
 * Reads a device's serial port parity and baud rate from State by parameter ID on each access,
 * meeting IBaudParityDevice.
 */
namespace Devices
{
    public class PBus2PortParams :  CplParameters.DeviceBase, IBaudParityDevice
    {
        public PBus2PortParams(string Name, SharedEnums.E_DID DID) : base(Name, DID)
        {
        }

        public IProperty SerialPortParity { get { return State[SharedEnums.E_PID.PID_SERIAL_PORT_PARITY]; } }
        public IProperty SerialPortBaudrate { get { return State[SharedEnums.E_PID.PID_SERIAL_PORT_BAUDRATE]; } }
    }
}
