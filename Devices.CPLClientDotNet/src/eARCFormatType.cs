/*
 * Aspect ratio format: none is 0, 16x9 is 1, 4x3 is 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum eARCFormatType
    {
        kARC_None = 0,
        kARC_16x9,
        kARC_4x3
    }
}
