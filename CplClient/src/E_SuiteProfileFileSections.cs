/*
 * Suite profile sections are single-bit flags from 0x1 to 0x400, eleven in all, that combine into
 * a mask with bitwise OR.
 */
namespace CplClient
{
    public enum E_SuiteProfileFileSections
    {
        kResourceAllocation = 0x00000001,
        kEmemPrefs = 0x00000002,
        kSourcePatch = 0x00000004,
        kSourceVideoAdjustments = 0x00000008,
        kDefaultKeyframe = 0x00000010,
        kReentryPrefs = 0x00000020,
        kSafeTitle = 0x00000040,
        kGpiInputs = 0x00000080,
        kKeyChains = 0x00000100,
        kPBusGpiEnables = 0x00000200,
        kSourceMemoryEnabled = 0x00000400,
    }
}
