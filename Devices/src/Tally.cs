/*
 * Tally device that exposes the serial port number, parity and baud rate entries of its device
 * state, alongside the port, port number and baud/parity device interfaces it declares.
 */
namespace Devices
{
    using Devices.CplParameters;	

	using SharedEnums;
	
    public class Tally : DeviceBase, IPortDevice, IPortNumDevice, IBaudParityDevice
    {
        public Tally(string Name, E_DID DID) : base(Name, DID) 
        {
        }                

		//
		// Aliases
		//
		
        #region Properties

        public IProperty SerialPortNum
        { get {return State[E_PID.SerialPortNum]; } }

        public IProperty SerialPortParity
        { get {return State[E_PID.SerialPortParity]; } }

        public IProperty SerialPortBaudrate
        { get {return State[E_PID.SerialPortBaudrate]; } }

        #endregion Properties
    }
}
