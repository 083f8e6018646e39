/*
 * Exposes one source-machine pool's clip-store online status, read from the CSDeviceOnline PID in
 * the inherited State, for the DID the constructor forwards to DeviceBase.
 */
using Devices.CplParameters;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class SystemSourceMachinePool : DeviceBase
    {
        public SystemSourceMachinePool(string Name, E_DID DID)
            : base(Name, DID)
        {
        }
        #region Properties
        public IProperty ClipStoreOnlineStatus
        {
            get
            {
                return State[E_PID.CSDeviceOnline];
            }
        }
        #endregion
    }
}
