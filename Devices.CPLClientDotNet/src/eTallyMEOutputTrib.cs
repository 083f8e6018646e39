/*
 * Numbers six output tributaries 0 to 5, four Pgm entries then two Pvw entries; the all member is
 * 6, one past Max, and none is -1.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyMEOutputTrib
    {
        kTallyMEOutputTribMin = 0,
        kTallyMEOutputTribPgmA = kTallyMEOutputTribMin,
        kTallyMEOutputTribPgmB,
        kTallyMEOutputTribPgmC,
        kTallyMEOutputTribPgmD,
        kTallyMEOutputTribPvwA,
        kTallyMEOutputTribPvw2,
        kTallyMEOutputTribMax = kTallyMEOutputTribPvw2,
        kTallyMEOutputTribAll = 6,
        kTallyMEOutputTribNone = -1
    }
}
