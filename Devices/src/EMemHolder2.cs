/*
 * Exposes two entries of the device's State, looked up by property ID on each read, as read-only
 * level and device-name properties.
 */
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace Devices
{
    public class EMemHolder2 : DeviceBase
    {
        internal EMemHolder2(string Name, E_DID DID) : base(Name, DID)
        {
        }

        public IProperty EMemLevel
        {
            get { return State[E_PID.E_PID_EMEM_LEVEL]; }
        }

        public IProperty DeviceName
        {
            get { return State[E_PID.E_PID_EMEM_DEVICE_NAME]; }
        }
    }
}
