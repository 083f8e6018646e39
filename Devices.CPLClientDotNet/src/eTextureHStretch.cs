/*
 * Numbers six horizontal stretch steps 0 to 5 by position, so kHSSix is 4 and kHSEight is 5.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTextureHStretch
    {
        kHSOne = 0,
        kHSTwo,
        kHSThree,
        kHSFour,
        kHSSix,
        kHSEight
    }
}
