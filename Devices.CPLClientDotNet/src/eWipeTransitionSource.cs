/*
 * Numbers wipe transition sources 0 to 4 with 5 for all; kWipeTransitionSourceComplex and Complex1
 * both hold 1.
 */
namespace Devices.CPLClientDotNet
{
    public enum eWipeTransitionSource
    {
        kWipeTransitionSourceNone = 0,
        kWipeTransitionSourceComplex = 1,
        kWipeTransitionSourceComplex1 = 1,
        kWipeTransitionSourceComplex2 = 2,
        kWipeTransitionSourceUtility1 = 3,
        kWipeTransitionSourceUtility2 = 4,
        kWipeTransitionSourceAll = 5
    }
}
