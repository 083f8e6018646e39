/*
 * Exposes one still-store input pair value, IsVideoKey, read from the inherited State table by
 * PID.
 */
using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    public class StillStoreInputPair : DeviceBase
    {
        public StillStoreInputPair(string Name, E_DID DID) : base(Name, DID) { }

        #region still store input pair constants

        public IProperty IsVideoKey { get { return State[E_PID.PID_IMSTILL_INPUT_IS_VIDEO_KEY]; } }
        #endregion
    }
}
