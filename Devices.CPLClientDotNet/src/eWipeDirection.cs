/*
 * Wipe direction: forward is 0, reverse is 1.
 */
namespace Devices.CPLClientDotNet
{
    public enum eWipeDirection
    {
        kForward = 0,
        kReverse = 1
    }
}
