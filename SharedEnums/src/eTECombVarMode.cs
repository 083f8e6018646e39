/*
 * No start value is given, so kAoverB is 0 and the modes count up to kClear at 11, which First and
 * Last bound.
 */
namespace SharedEnums {
    public enum eTECombVarMode : int {
        kAoverB,
        kAunderB,
        kAonly,
        kBonly,
        kAinB,
        kAoutB,
        kBoutA,
        kAatopB,
        kBatopA,
        kAxorB,
        kAplusB,
        kClear,

        kTECombVarModeFirst = kAoverB,
        kTECombVarModeLast = kClear
    }
}
