/*
 * Device exposing one property, MEKeyChain, read from the base State by its ID.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class KeyChain : DeviceBase
    {
        public KeyChain(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        public IProperty MEKeyChain
        {
            get { return State[E_PID.MEKeyChain]; }
        }

    }
}
