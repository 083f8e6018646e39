/*
 * Eight patterns run from kSin at 0 to kTrapezoid at 7, which are the bounds First and Last name.
 */
namespace SharedEnums {
    public enum eTEWarpModPattern : int {
        kSin = 0,
        kTriangle,
        kSquare,
        kRamp,
        kCircle,
        kRandom,
        kPulse,
        kTrapezoid,

        kTEWarpPatternFirst = kSin,
        kTEWarpPatternLast = kTrapezoid
    }
}
