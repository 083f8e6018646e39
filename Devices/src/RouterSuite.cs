/*
 * Router suite device that exposes four properties read from its state: enable-all-sources,
 * preview register, auto recall and current register number. Like RouterSource, it passes true as
 * the third base constructor argument.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class RouterSuite : DeviceBase
    {
        public RouterSuite(string Name, E_DID DID)
            : base(Name, DID, true)
        {
        }

        public IProperty EnableAllSources { get { return State[E_PID.eEnableAllSources]; } }

        public IProperty PreviewRegister { get { return State[E_PID.eRouterPreviewRegister]; } }

        public IProperty AutoRecall { get { return State[E_PID.eRouterAutoRecallEnable]; } }

        public IProperty CurRegisterNumber { get { return State[E_PID.eRouter_RegisterNumber]; } }
    }
}
