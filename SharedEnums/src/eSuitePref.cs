/*
 * Names suite preference values 0 to 7; only kSuitePrefImageStore takes its number implicitly, as
 * 1.
 */
namespace SharedEnums {
    /// <summary>
    /// Two preferences, 0 and 1.
    /// </summary>
    public enum eSuitePref : int {
        kSuitePref = 0,
        kSuitePrefImageStore,
        eImageStore_suite1pref = 2,
        ePreferenceForAll = 3,
        eSuitePrefBlack = 4,
        eSuitePrefRed = 5,
        kEnable = 6,
        kTempPrefEng = 7,
    }
}
