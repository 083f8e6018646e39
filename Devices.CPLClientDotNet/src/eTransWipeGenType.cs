/*
 * Picks the wash or matte wipe generator as 0 or 1, with 2 naming both.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTransWipeGenType
    {
        kTransWipeWashGen = 0,
        kTransWipeMatteGen = 1,
        kTransWipeGenAll = 2
    }
}
