/*
 * Exposes a device's serial port number as an IProperty, read-only at this interface.
 */
using SharedEnums;

namespace Devices
{
    public interface IPortNumDevice
    {
        IProperty SerialPortNum { get; }
    }
}
