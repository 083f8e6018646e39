/*
 * Exposes the same five resource-pool PIDs as SysSuite2 and SysSuite3 for another suite, looked up
 * by E_PID in the inherited State. Besides forwarding its name and DID to DeviceBase, it carries
 * no fields, events or computation, so the DID chooses which suite's values appear.
 */
using Devices.CplParameters;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class SysSuite4 : DeviceBase
    {
        public SysSuite4(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }
        #region Properties
        public IProperty SysStatePoolIDPMAcquiredSuite
        {
            get
            {
                return State[E_PID.SysStatePoolIDPMAcquiredSuite];
            }
        }

        public IProperty SysStatePoolEDPMAcquiredSuite
        {
            get
            {
                return State[E_PID.SysStatePoolEDPMAcquiredSuite];
            }
        }

        public IProperty SysStatePoolTEUsedSuite
        {
            get
            {
                return State[E_PID.SysStatePoolTEUsedSuite];
            }
        }

        public IProperty SysStatePoolTEAcquiredSuite
        {
            get
            {
                return State[E_PID.SysStatePoolTEAcquiredSuite];
            }
        }

        public IProperty SysStatePoolEDPMUsedSuite
        {
            get
            {
                return State[E_PID.SysStatePoolEDPMUsedSuite];
            }
        }
        #endregion
    }
}
