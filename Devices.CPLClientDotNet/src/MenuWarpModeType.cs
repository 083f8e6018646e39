/*
 * Menu warp modes run from 0 to 5, with off as 0 and sphere as 5.
 */
namespace Devices.CPLClientDotNet
{
    public enum MenuWarpModeType
    {
        kMenuWarpModeOff = 0x00,
        kMenuWarpModePageTurnAndRoll = 0x01,
        kMenuWarpModePosSizeMod = 0x02,
        kMenuWarpModeRipple = 0x03,
        kMenuWarpModeSlits = 0x04,
        kMenuWarpModeSphere = 0x05
    }
}
