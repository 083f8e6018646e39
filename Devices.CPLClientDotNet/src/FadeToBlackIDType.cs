/*
 * Selects a fade-to-black target: kFTB is 0 and kFTBAll is 1.
 */
namespace Devices.CPLClientDotNet
{
    public enum FadeToBlackIDType
    {
        kFTB = 0,
        kFTBAll
    }
}
