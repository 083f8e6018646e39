/*
 * Three combine modes run 0 to 2. Normal is both first and default, and depth is last.
 */
namespace SharedEnums {
    public enum eTECombMode : int {
        kTECombModeFirst = 0,

        kNormalCombine = kTECombModeFirst,
        kVariableCombine,
        kDepthCombine,

        kTECombModeLast = kDepthCombine,
        kTECombModeDefault = kTECombModeFirst
    }
}
