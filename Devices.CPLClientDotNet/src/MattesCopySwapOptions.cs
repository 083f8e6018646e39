/*
 * Option flags for matte copy/swap; kMattesIncludeWash is bit 0 (0x1).
 */
namespace Devices.CPLClientDotNet
{
    public enum MattesCopySwapOptions
    {
        kMattesIncludeWash = (int)0x1
    }
}
