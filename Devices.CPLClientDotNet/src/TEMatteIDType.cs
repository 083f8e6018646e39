/*
 * Only shadow color (0) is defined, and kTEMatteAll is 1.
 */
namespace Devices.CPLClientDotNet
{
    public enum TEMatteIDType
    {
        kTEShadowColor = 0x00,
        kTEMatteAll = 0x01
    }
}
