/*
 * Device wrapper that exposes a single state property, looked up in the inherited State table by a
 * numeric id.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class CameraC2IP: DeviceBase
    {
        #region ***** Constructors *****
        public CameraC2IP(string Name, E_DID DID) : base(Name, DID) {}
        #endregion // Constructors

        #region ***** Public Properties *****
        /// <summary>
        /// State is indexed on every access, so nothing is cached.
        /// </summary>
        public IProperty C2ipGatewayConnected { get { return State[(E_PID)7101]; } }
        #endregion // Public Properties
    }
}
