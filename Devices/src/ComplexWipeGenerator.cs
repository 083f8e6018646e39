/*
 * Exposes a complex wipe generator's split-assign setting from its own state, and pairs it with a
 * Wipe built from the same name and DID.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class ComplexWipeGenerator : DeviceBase
    {
        private Wipe wipe;
        public Wipe Wipe { get { return wipe; } }

        public IProperty SplitAssign { get { return State[E_PID.cwGenWipe_SplitAssign]; } }

        public ComplexWipeGenerator(string Name, E_DID DID) : base(Name, DID)
        {
            wipe = new Wipe(Name, DID);
        }
    }
}
