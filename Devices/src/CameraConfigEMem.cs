/*
 * Device wrapper whose only addition is one property, fetched from the inherited State table by a
 * numeric id.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
	public class CameraConfigEMem : DeviceBase
	{
		#region ***** Constructors *****
		public CameraConfigEMem(string Name, E_DID DID) : base(Name, DID) {}
        #endregion // Constructors

        #region ***** Public Properties *****
	    /// <summary>
	    /// State is read again on each get.
	    /// </summary>
	    public IProperty CameraSceneFile { get { return State[(E_PID)7103]; } }
        #endregion // Public Properties
    }
}
