/*
 * Picks wipe 1 or 2 as 0 or 1, with 2 naming both.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTransWipe
    {
        kTransitionWipe1 = 0,
        kTransitionWipe2 = 1,
        kTransitionWipeAll = 2
    }
}
