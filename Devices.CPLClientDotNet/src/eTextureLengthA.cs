/*
 * Numbers six texture A lengths by position, kLAOne 0 through kLASix 5.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTextureLengthA
    {
        kLAOne = 0,
        kLATwo,
        kLAThree,
        kLAFour,
        kLAFive,
        kLASix
    }
}
