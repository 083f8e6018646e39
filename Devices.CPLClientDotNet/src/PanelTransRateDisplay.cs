/*
 * The transition rate shows as time (0, the default) or frames (1), in the range 0-1.
 */
namespace Devices.CPLClientDotNet
{
    public enum PanelTransRateDisplay
    {
        kTimeDisplay = 0x00,
        kFramesDisplay = 0x01,
        kPanelTransRateDisplayDefault = 0x00,
        kPanelTransRateDisplayFirst = 0x00,
        kPanelTransRateDisplayLast = 0x01
    }
}
