/*
 * Timecode modes as bit values; kAllTimeCodes is 7, the OR of 1, 2 and 4, and leaves out
 * kTimer2Mode's 8.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTimecodeMode
    {
        kLTCMode = 1,
        kVITCMode = 2,
        kBothVITCAndLTCMode = 3,
        kTimer1Mode = 4,
        kDefaultTimeCode = kTimer1Mode,
        kTimer2Mode = 8,
        kAllTimeCodes = 7
    }
}
