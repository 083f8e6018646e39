/*
 * LineDouble and None share the value 0, so the two compare equal.
 */
namespace Devices
{
    public enum StillMode
    {
        None = 0,
        Interpolated = 1,
        Interlaced = 2,
        LineDouble = 0
    }
}
