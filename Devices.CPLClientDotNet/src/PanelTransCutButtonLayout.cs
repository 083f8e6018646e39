/*
 * The cut button sits on the left (0) or right (1); default and first are left, and last is right.
 */
namespace Devices.CPLClientDotNet
{
    public enum PanelTransCutButtonLayout
    {
        kCutLeft = 0x00,
        kCutRight = 0x01,
        kPanelTransCutButtonLayoutDefault = 0x00,
        kPanelTransCutButtonLayoutFirst = 0x00,
        kPanelTransCutButtonLayoutLast = 0x01
    }
}
