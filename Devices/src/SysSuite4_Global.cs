/*
 * Device class exposing the LogicalEDPMAcquiredSuite entry of its device state by pid, with all
 * other behaviour inherited from DeviceBase.
 */
namespace Devices
{
    using Devices.CplParameters;	
    using LogNut;

	using SharedEnums;
	
    public class SysSuite4_Global : DeviceBase
    {
        public SysSuite4_Global(string Name, E_DID DID)
            : base(Name, DID)
        {         
        }                

		//
		// Aliases
		//
		
        #region Properties

        public IProperty LogicalEDPMAcquiredSuite
		{ get {return State[E_PID.LogicalEDPMAcquiredSuite]; } }
	
		#endregion Properties
    }
}
