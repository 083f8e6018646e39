/*
 * Router suite preference device that exposes only its protection level, read from its state.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class RouterSuitePref : DeviceBase
    {
        public RouterSuitePref(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        public IProperty ProtectionLevel { get { return State[E_PID.eProtectionLevel]; } }
    }
}
