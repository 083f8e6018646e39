/*
 * Single modes take powers of two from 1 to 128, and the combined values are sums.
 * kBothVITCAndLTCMode is 1 + 2 = 3, kAllTimeCodes is 1 + 2 + 4 = 7 without Timer2's 8, and the
 * default equals kTimer1Mode at 4.
 */
namespace SharedEnums
{
    public enum eTimecodeMode : int
    {
        kLTCMode = 1,
        kVITCMode = 2,
        kBothVITCAndLTCMode = 3,
        kTimer1Mode = 4,
        kTimer2Mode = 8,
        kAllTimeCodes = 7,
        kDefaultTimeCode = 4,
        kAuto = 16,
        kTapeTime = 32,
        kTimer2NA = 64,
        TCE = 128,
        kLTC = kLTCMode,
        kVITC = kVITCMode,
    };
}
