/*
 * Five aspect ratio conversion modes, with None as the default value 0.
 */
namespace Devices
{
    public enum AspectRatioConvMode
    {
        None,
        Bars,
        Crop,
        HalfBars,
        Stretch
    }
}
