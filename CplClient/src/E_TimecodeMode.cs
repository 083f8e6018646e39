/*
 * Both is 3; kAllTimeCodes is 1|2|4 = 7, so kTimer2Mode follows at 8.
 */
namespace CplClient
{
    public enum E_TimecodeMode
    {
        kLTCMode = 1,
        kVITCMode,
        kBothVITCAndLTCMode,
        kTimer1Mode,
        kDefaultTimeCode = kTimer1Mode,
        kAllTimeCodes = kLTCMode | kVITCMode | kTimer1Mode,
        kTimer2Mode
    }
}
