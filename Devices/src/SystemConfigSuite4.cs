/*
 * Exposes the suite name and the acquired and unacquired image-store block counts for another
 * suite, read by E_PID from the inherited State. It matches SystemConfigSuite2 and
 * SystemConfigSuite3, differing only in the DID its constructor forwards.
 */
using Devices.CplParameters;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class SystemConfigSuite4 : DeviceBase
    {
        public SystemConfigSuite4(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }
        #region Properties
        public IProperty SuiteName
        {
            get
            {
                return State[E_PID.SuiteName];
            }
        }
        public IProperty NumberOfImageStoreSuiteBlocksAquired
        {
            get
            {
                return State[E_PID.IDPMNumberSuiteblocksAcquired];
            }
        }

        public IProperty NumberOfImageStoreMemoryBlockUnAcquired
        {
            get
            {
                return State[E_PID.IDPMNumberGlobalBlocksUnacquired];
            }
        }
        #endregion
    }
}
