/*
 * Four program tributaries take 0 to 3 and two preview ones take 4 and 5, with -1 for none. All
 * follows Max at 6.
 */
namespace SharedEnums {
    public enum eTallyMEOutputTrib : int {
        kTallyMEOutputTribNone  = -1,
        kTallyMEOutputTribPgmA  = 0,
        kTallyMEOutputTribPgmB  = 1,
        kTallyMEOutputTribPgmC  = 2,
        kTallyMEOutputTribPgmD  = 3,
        kTallyMEOutputTribPvwA  = 4,
        kTallyMEOutputTribPvw2  = 5,

        kTallyMEOutputTribMin = kTallyMEOutputTribPgmA,
        kTallyMEOutputTribMax = kTallyMEOutputTribPvw2,

        kTallyMEOutputTribAll,
    }
}
