/*
 * Lights 1-4 are numbered 0-3, and kTELightAll is 4.
 */
namespace Devices.CPLClientDotNet
{
    public enum TELightIDType
    { 
        kTELight1 = 0,
        kTELight2,
        kTELight3,
        kTELight4,
        kTELightAll
    }
}
