/*
 * Serial parity choice: odd is 0, even 1, none 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum ParityBit
    {
        kOddParity = 0,
        kEvenParity,
        kNoParity
    }
}
