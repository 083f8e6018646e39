/*
 * Wipe generators 1 and 2 are 0 and 1, and all is 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum WipeGenIDType
    { 
        kWipeGen1 = 0,
        kWipeGen2,
        kWipeGenAll
    }
}
