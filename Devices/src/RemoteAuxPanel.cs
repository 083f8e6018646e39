/*
 * Device wrapper that reads its serial port number, parity and baud rate from State by property
 * ID, meeting the port and baud/parity interfaces; construction only forwards to DeviceBase.
 */
using SharedEnums;
namespace Devices
{
public class RemoteAuxPanel :
    Devices.CplParameters.DeviceBase,
    IPortDevice,
    IPortNumDevice,
    IBaudParityDevice
{
    public RemoteAuxPanel(string Name, E_DID DID) : base(Name, DID)
    {

    }
    public IProperty SerialPortNum
    {
        get { return State[E_PID.PORT_NUMBER]; }
    }

    public IProperty SerialPortParity
    {
        get { return State[E_PID.RS_422_PORT_PARITY]; }
    }

    public IProperty SerialPortBaudrate
    {
        get { return State[E_PID.RS_422_PORT_RATE]; }
    }
}
}
