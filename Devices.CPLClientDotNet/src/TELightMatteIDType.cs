/*
 * Light color is 0, flare color 1, and all 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum TELightMatteIDType
    {
        kTELightColor = 0x00,
        kTEFlareColor = 0x01,
        kTELightMatteAll = 0x02
    }
}
