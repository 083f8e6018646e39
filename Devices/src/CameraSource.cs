/*
 * Device wrapper that adds one state property, read by a numeric id from the inherited State
 * table.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
	public class CameraSource : DeviceBase
	{
		#region ***** Constructors *****
		public CameraSource(string Name, E_DID DID) : base(Name, DID) {}
        #endregion // Constructors

        #region ***** Public Properties *****
        /// <summary>
        /// State is fetched on every access.
        /// </summary>
        public IProperty EmemEnable { get { return State[(E_PID)5910]; } }
        #endregion // Public Properties
    }
}
