namespace Devices
{
    /// <summary>
    /// A device on a serial port: its port number, parity and baud rate.
    /// </summary>
    public interface IPortDevice : IPortNumDevice, IBaudParityDevice
    {
    }
}
