using SharedEnums;
using LogNut;

namespace Devices
{
    using Devices.CplParameters;

    public class MachineControlMapper : DeviceBase
    {
        /// <summary>
        /// Passes an extra true flag to the base constructor, unlike the other devices here.
        /// </summary>
        public MachineControlMapper(string Name, E_DID DID)
            : base(Name, DID, true)
        {
        }

        #region Properties ---------------------------------

        // This is for the tielines, which push or buttons need to light up
        public IProperty PanelCurrentDevice
        {
            get { return State[E_PID.MachCtrlMap_CurDevice]; }
        }

        #endregion
    }

}
