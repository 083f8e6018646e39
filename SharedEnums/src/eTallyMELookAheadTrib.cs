/*
 * Four look-ahead tributaries, A to D, take 0 to 3, with -1 for none. All follows Max at 4, the
 * tributary count.
 */
namespace SharedEnums {
    public enum eTallyMELookAheadTrib : int {
        kTallyMELookAheadTribNone   = -1,
        kTallyMELookAheadTribLapA   = 0,
        kTallyMELookAheadTribLapB   = 1,
        kTallyMELookAheadTribLapC   = 2,
        kTallyMELookAheadTribLapD   = 3,

        kTallyMELookAheadTribMin = kTallyMELookAheadTribLapA,
        kTallyMELookAheadTribMax = kTallyMELookAheadTribLapD,

        kTallyMELookAheadTribAll,
    }
}
