/*
 * M/E 1-4 map to 0-3, backgrounds to 4 and 5, and all to 6.
 */
namespace Devices.CPLClientDotNet
{
    public enum MatteMEButtonType
    { 
        kMatteME1 = 0,
        kMatteME2,
        kMatteME3,
        kMatteME4,
        kMatteBkgd1,
        kMatteBkgd2,
        kMatteMEAll
    }
}
