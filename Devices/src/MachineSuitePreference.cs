/*
 * Represents the machine suite preference device, built with a fixed name and an encoded DID
 * covering all suites, and exposes its progressive timecode display mode from State.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class MachineSuitePreference : DeviceBase
    {
        public MachineSuitePreference()
            : base("MachineSuitePreference", CPLHelper.EncodeDIDMachineSuitePreference(eSuitePref.ePreferenceForAll, eMachineControlObjectType.eMachineControlObjectTypeMachineSuitePreference))
        {
        }
        public IProperty ProgressiveTimeCodeDisplayMode {
            get
            { return State[E_PID.ProgressiveTimecodeDisplayMode]; }
           
        }
    }
}
