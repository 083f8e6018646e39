/*
 * Numbers timecode source types 0 to 6, with 0 meaning none; kTCTypeAll is 7, one past kTCTypeMax.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTimecodeSourceType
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
