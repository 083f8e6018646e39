/*
 * Over at 0 and under at 1. Over is both the first and the default.
 */
namespace SharedEnums {
    public enum eTEWarpPageDirection : int {
        kTEPageOver = 0,
        kTEPageUnder,

        kTEPageDirectionFirst = kTEPageOver,
        kTEPageDirectionLast = kTEPageUnder,
        kTEPageDirectionDefault = kTEPageOver
    }
}
