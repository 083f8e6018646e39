/*
 * Frame rates stored as whole numbers, so each fractional rate shares its rounded rate's value;
 * kHz2997 and kHz30 are both 30 and compare equal, and 999 marks undefined.
 */
namespace Devices.CPLClientDotNet
{
    public enum eVideoFrameRate
    {
        kHz24 = 24,
        kHzFirst = kHz24,
        kHz2397 = 24,
        kHz25 = 25,
        kHz2997 = 30,
        kHz30 = 30,
        kHz4795 = 48,
        kHz48 = 48,
        kHz5994 = 60,
        kHz50 = 50,
        kHz60 = 60,
        kHzDefault = kHz60,
        kHzLast = kHz60,
        kHzUndefined = 999
    }
}
