/*
 * Exposes one State entry, the physical count, looked up by property ID and returned on each read.
 */
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace Devices
{
    public class GPIOutPhysicalManager : DeviceBase
    {
        public GPIOutPhysicalManager(string Name, E_DID DID) : base(Name, DID)
        {
        }

        public IProperty PhysicalCount
        {
            get { return State[E_PID.E_PID_GPIOUT_PHYSICAL_COUNT]; }
        }
    }
}
