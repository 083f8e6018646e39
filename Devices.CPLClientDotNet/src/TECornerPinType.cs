/*
 * Corner pin side: source is 0, target 1, and all 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum TECornerPinType
    {
        kTECPSource = 0,
        kTECPTarget = 1,
        kTECPAll    = 2
    }
}
