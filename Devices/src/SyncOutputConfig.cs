/*
 * Exposes a sync-output configuration device's reference horizontal and vertical offsets and its
 * output video mode. Each value is an IProperty fetched by PID from the State inherited from
 * DeviceBase, for the DID passed to the constructor.
 */
using Devices.CplParameters;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class SyncOutputConfig : DeviceBase
    {
        public SyncOutputConfig(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }
        #region Properties
        public IProperty ReferenceHorizontalOffset
        {
            get
            {
                return State[E_PID.ReferenceHorizontalOffset];
            }
        }

        public IProperty ReferenceVerticalOffset
        {
            get
            {
                return State[E_PID.ReferenceVerticalOffset];
            }
        }

        public IProperty SyncOutputVideoMode
        {
            get
            {
                return State[E_PID.SyncOutputVideoMode];
            }
        }
        #endregion
    }
}
