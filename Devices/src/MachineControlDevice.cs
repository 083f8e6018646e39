/*
 * Exposes the machine-control assignment parameter from the device state table. The internal
 * constructor limits creation to this assembly.
 */
using SharedEnums;

namespace Devices
{
    using Devices.CplParameters;

    public class MachineControlDevice : DeviceBase
    {
        internal MachineControlDevice(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties ---------------------------------

        public IProperty MachineCtrlAssignment
        {
            get { return State[E_PID.MachCtrl_MachCtrlAssignment]; }
        }
        #endregion
    }

}
