
/*
 * Models a wipe transition device: its source comes from State, while partition border and
 * softness settings go through PointOfUse.
 */
namespace Devices
{
    public class PartitionTransitionWipe : CplParameters.DeviceBase
    {
        private PointOfUse pointOfUse;
        public PointOfUse POU { get { return pointOfUse; } }
        public IProperty eWipeTransitionSource { get { return State[SharedEnums.E_PID.PID_WIPE_TRANSITION_SOURCE]; } }

        public PartitionTransitionWipe(string Name, SharedEnums.E_DID DID) :  base(Name,DID)
        {
            // Built from this device's DID and State.
            pointOfUse = new PointOfUse(this.DID,this.State);
        }
    }
}
