/*
 * Device that exposes six properties. Each getter reads its property from the base State by its
 * own property ID on every access, with no caching or checks of its own.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class KacheBack : DeviceBase
    {
        public KacheBack(string Name, E_DID DID)
            : base(Name, DID)
        {
        }
 
        public IProperty KacheBackRecorder
        {
            get { return State[E_PID.KacheBack_Recorder]; }
        }

        public IProperty KacheBackOutput
        {
            get { return State[E_PID.KacheBack_Output]; }
        }

        public IProperty KacheBackAuxBus
        {
            get { return State[E_PID.KacheBack_AuxBus]; }
        }

        public IProperty KacheBackCycles
        {
            get { return State[E_PID.KacheBack_Cycles]; }
        }

        public IProperty KacheBackPlayer
        {
            get { return State[E_PID.KacheBack_Player]; }
        }

        public IProperty KacheBackInput
        {
            get { return State[E_PID.KacheBack_Input]; }
        }
    }
}
