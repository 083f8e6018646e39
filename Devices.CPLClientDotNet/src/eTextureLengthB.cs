/*
 * Numbers four texture B lengths by position, kLBOne 0 through kLBFour 3.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTextureLengthB
    {
        kLBOne = 0,
        kLBTwo,
        kLBThree,
        kLBFour
    }
}
