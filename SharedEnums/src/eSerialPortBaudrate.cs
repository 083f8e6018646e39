/*
 * Eight baud rates indexed 0 to 7 by position rather than by rate; kBaudRate9600 is 2, for
 * example.
 */
namespace SharedEnums
{
	public enum eSerialPortBaudrate
	{
		kBaudRate2400,
		kBaudRate4800,
		kBaudRate9600,
		kBaudRate19200,
		kBaudRate38400,
		kBaudRate57600,
		kBaudRate76800,
		kBaudRate115200
	}
}
