/*
 * Preview mode is auto-cancel (0, the default) or enable/disable (1), in the range 0-1.
 */
namespace Devices.CPLClientDotNet
{
    public enum PanelTransPrevMode
    {
        kAutoCancel = 0x00,
        kEnableDisable = 0x01,
        kPanelTransPrevModeDefault = 0x00,
        kPanelTransPrevModeFirst = 0x00,
        kPanelTransPrevModeLast = 0x01
    }
}
