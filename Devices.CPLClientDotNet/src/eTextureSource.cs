/*
 * Numbers six texture sources 0 to 5, kTSOne being 0.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTextureSource
    {
        kTSOne = 0,
        kTSTwo,
        kTSThree,
        kTSFour,
        kTSFive,
        kTSSix
    }
}
