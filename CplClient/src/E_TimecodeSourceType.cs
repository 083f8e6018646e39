/*
 * Timecode sources run 0 to 6 with 0 as none; kTCTypeMax is start time and kTCTypeAll is 7.
 */
namespace CplClient
{
    public enum E_TimecodeSourceType
    {
        kTCTypeNone = 0,
        kTCTypeAncillaryVITC = 1,
        kTCTypeVITC = 2,
        kTCTypeLTC = 3,
        kTCTypeAncillaryLTC = 4,
        kTCTypeTimeOfDay = 5,
        kTCTypeStartTime = 6,
        kTCTypeMax = kTCTypeStartTime,
        kTCTypeAll = 7
    }
}
