/*
 * Numbers four look-ahead tributaries LapA to LapD as 0 to 3; 4, one past Max, names all of them
 * and -1 names none.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyMELookAheadTrib
    {
        kTallyMELookAheadTribMin = 0,
        kTallyMELookAheadTribLapA = kTallyMELookAheadTribMin,
        kTallyMELookAheadTribLapB,
        kTallyMELookAheadTribLapC,
        kTallyMELookAheadTribLapD,
        kTallyMELookAheadTribMax = kTallyMELookAheadTribLapD,
        kTallyMELookAheadTribAll = 4,
        kTallyMELookAheadTribNone = -1
    }
}
