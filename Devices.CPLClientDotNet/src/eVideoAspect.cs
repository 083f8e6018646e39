/*
 * Two aspect ratios, 4x3 as 0 and 16x9 as 1; First and Default alias 4x3, and Last aliases 16x9.
 */
namespace Devices.CPLClientDotNet
{
    public enum eVideoAspect
    {
        kAspectRatio4X3 = 0,
        kVideoAspectFirst = kAspectRatio4X3,
        kVideoAspectDefault = kVideoAspectFirst,
        kAspectRatio16X9 = 1,
        kVideoAspectLast = kAspectRatio16X9
    }
}
