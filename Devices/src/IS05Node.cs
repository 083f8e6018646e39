using CplClient;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
	/// <summary>
	/// Device model for a network node. Each property is a live view into State keyed by its E_PID,
	/// so reads reflect the latest value held for this DID.
	/// </summary>
	public class IS05Node : DeviceBase
	{
		#region Constructor
		/// <summary>
		/// Standard Constructor.  Handles EMS level object construction
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="DID"></param>
		public IS05Node(string Name, E_DID DID)
			: base(Name, DID)
		{
		}
		#endregion

		#region Properties
        public IProperty NodeName { get { return State[E_PID.NodeName_NODE]; } }
        public IProperty IPAddress { get { return State[E_PID.IPAddress_NODE]; } }
        public IProperty EnableIS05 { get { return State[E_PID.IS05_NODE]; } }
        #endregion
	}
}
