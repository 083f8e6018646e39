/*
 * Exposes a device's serial port parity and baud rate as read-only properties.
 */
namespace Devices
{
  public interface IBaudParityDevice
  {
    IProperty SerialPortParity { get;}
    IProperty SerialPortBaudrate { get;}
	}
}
