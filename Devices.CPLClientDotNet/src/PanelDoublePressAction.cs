/*
 * Actions for a panel double press, numbered 0 to 6.
 */
namespace Devices.CPLClientDotNet
{
    public enum PanelDoublePressAction
    {
        kDoNothing = 0x00,
        kGoTo1stShift = 0x01,
        kGoTo2ndShift = 0x02,
        kGoTo3rdShift = 0x03,
        kGoTo4thShift = 0x04,
        kGoToVideoProcMenu = 0x05,
        kGoToMatchDefMenu = 0x06,
        /// <summary>
        /// First, Last and Default alias existing values, which gives the range 0-6 with do-nothing
        /// (0) as the default.
        /// </summary>
        kDoublePressActionFirst = 0x00,
        kDoublePressActionLast = 0x06,
        kDoublePressActionDefault = 0x00
    }
}
