
/*
 * Groups a device's partition settings (softness, direction, flip-flop, border, clip size and gain
 * softness) without being a device itself. It holds only a DID and a DeviceState, and each
 * property indexes that state by its parameter ID when it is read.
 */
namespace Devices
{
    public class PointOfUse
    {
		SharedEnums.E_DID did;
		/// <summary>
		/// This is the source for every property below; it is set once in the constructor and never
		/// replaced.
		/// </summary>
		CplParameters.DeviceState state;
        public SharedEnums.E_DID DID { get { return did; } }

        public IProperty SoftnessOn { get { return state[SharedEnums.E_PID.PID_PARTITION_SOFTNESS_ON]; } }
        public IProperty Direction { get { return state[SharedEnums.E_PID.PID_PARTITION_DIRECTION]; } }
        public IProperty FlipFlopOn { get { return state[SharedEnums.E_PID.PID_PARTITION_FLIP_FLOP_ON]; } }
        public IProperty BorderSoftnessSymmetry { get { return state[SharedEnums.E_PID.PID_PARTITION_BORDER_SOFTNESS_SYMMETRY]; } }
        public IProperty BorderOpacity { get { return state[SharedEnums.E_PID.PID_PARTITION_BORDER_OPACITY]; } }
        public IProperty BorderWidth { get { return state[SharedEnums.E_PID.PID_PARTITION_BORDER_WIDTH]; } }
        public IProperty BorderOn { get { return state[SharedEnums.E_PID.PID_PARTITION_BORDER_ON]; } }
        public IProperty BorderOffset { get { return state[SharedEnums.E_PID.PID_PARTITION_BORDER_OFFSET]; } }
        public IProperty ClipSize { get { return state[SharedEnums.E_PID.PID_PARTITION_CLIP_SIZE]; } }
        public IProperty GainSoftness { get { return state[SharedEnums.E_PID.PID_PARTITION_GAIN_SOFTNESS]; } }

        /// <summary>
        /// Being internal, only code in this assembly, such as PartitionTransitionWipe, can attach
        /// this view to a device's state.
        /// </summary>
        internal PointOfUse(SharedEnums.E_DID DID, CplParameters.DeviceState State) 
        {
            did = DID; state = State;
        }
    }
}
