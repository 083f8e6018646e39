/*
 * Router link state: not connected (0), or connected or connecting on the primary or secondary
 * router.
 */
namespace Devices.CPLClientDotNet
{
    public enum connectState
    {
        RouterNotConnected = 0,
        RouterPrimaryConnected,
        RouterSecondaryConnected,
        RouterPrimaryConnecting,
        RouterSecondaryConnecting
    }
}
