
/*
 * Gives a PGM output device typed access to its enable flag and priority cutoff, each read from
 * State by parameter ID.
 */
namespace Devices
{
    public class PGMOutput :  CplParameters.DeviceBase
    {
        public PGMOutput(string Name, SharedEnums.E_DID DID) : base(Name, DID)
        {
        }

        public IProperty Enable { get { return State[SharedEnums.E_PID.PID_PGM_OUTPUT_ENABLE]; } }
        public IProperty PriorityCutoff { get { return State[SharedEnums.E_PID.PID_PGM_OUTPUT_PRIORITY_CUTOFF]; } }
    }
}
