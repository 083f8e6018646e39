/*
 * Numbers three tally camera colors 0 to 2, with 3 following as the all-colors member.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyCameraColor
    {
        kTallyCameraRed = 0,
        kTallyCameraYellow = 1,
        kTallyCameraGreen = 2,
        kTallyCameraAllColors = 3
    }
}
