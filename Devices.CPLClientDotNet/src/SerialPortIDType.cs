/*
 * Serial ports are numbered from 1, not 0, so port 1 is 1 and port 8 is 8.
 */
namespace Devices.CPLClientDotNet
{
    /**********************************************
     * SERIAL PORT ID
     *********************************************/
    public enum SerialPortIDType
    {
        kSerialPort1 = 1,
        kSerialPort2,
        kSerialPort3,
        kSerialPort4,
        kSerialPort5,
        kSerialPort6,
        kSerialPort7,
        kSerialPort8,
        kSerialPortFirst = 1,
        /// <summary>
        /// kSerialPortLast aliases port 8, so kSerialPortAll follows as 9.
        /// </summary>
        kSerialPortLast = 8,
        kSerialPortAll
    }
}
