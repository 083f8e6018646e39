/*
 * Keyers 1 to 6 map to 0 to 5, then primary wipe is 6, secondary wipe 7, and all 8.
 */
namespace Devices.CPLClientDotNet
{
    public enum MatteKeyerButtonType
    { 
        kMatteKeyer1 = 0,
        kMatteKeyer2,
        kMatteKeyer3,
        kMatteKeyer4,
        kMatteKeyer5,
        kMatteKeyer6,
        kMattePriWipe,
        kMatteSecWipe,
        kMatteKeyAll
    }
}
