/*
 * Recursive output off at 0, then four modes from motion decay at 1 to trails at 4.
 */
namespace SharedEnums {
    public enum eTEOutputRecursiveMode : int {
        kOutputRecursiveOff = 0,
        kOutputRecursiveMotionDecay,
        kOutputRecursiveFreeze,
        kOutputRecursiveMontage,
        kOutputRecursiveTrails,
    }
}
