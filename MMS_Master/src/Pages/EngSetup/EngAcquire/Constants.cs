/*
 * Holds the E_DID value named for the system resource manager, cast from a raw integer.
 */
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    internal static class Constants
    {
        public const E_DID kDIDSystemResourceMgr = (E_DID)0x0100000C;
    }
}
