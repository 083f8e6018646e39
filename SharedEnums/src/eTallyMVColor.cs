/*
 * Multiviewer colors red, yellow and green at 0 to 2, with all colors at 3.
 */
namespace SharedEnums
{
    public enum eTallyMVColor : int
    {
        kTallyMVRed = 0,
        kTallyMVYellow,
        kTallyMVGreen,
        kTallyMVAllColors,
    }
}
