/*
 * Phase locked at 0 and moving at 1, with locked as the default.
 */
namespace SharedEnums {
    public enum eTEWarpPhase : int {
        kPhaseLocked = 0,
        kPhaseMoving,

        kPhaseFirst = kPhaseLocked,
        kPhaseLast = kPhaseMoving,
        kPhaseDefault = kPhaseFirst
    }
}
