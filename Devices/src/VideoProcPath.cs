/*
 * Exposes the five path settings of a video processing path device; each getter looks up its E_PID
 * in the base device State on every call, with nothing cached.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class VideoProcPath : DeviceBase
    {
        /// <summary>
        /// Internal, so only code in this assembly creates paths.
        /// </summary>
        internal VideoProcPath(string Name, E_DID DID) : base(Name, DID) { }

        public IProperty PathType
        {
            get { return State[E_PID.pathType]; }
        }
        public IProperty PathHoldOn
        {
            get { return State[E_PID.pathHoldOn]; }
        }
        public IProperty PathTension
        {
            get { return State[E_PID.pathTension]; }
        }
        public IProperty PathContinuity
        {
            get { return State[E_PID.pathContinuity]; }
        }
        public IProperty PathBias
        {
            get { return State[E_PID.pathBias]; }
        }
    }
}
