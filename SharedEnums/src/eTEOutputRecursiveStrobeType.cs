/*
 * Strobe none at 0, time at 1 and keyframe at 2.
 */
namespace SharedEnums {
    public enum eTEOutputRecursiveStrobeType : int {
        kOutputRecursiveStrobeNone = 0,
        kOutputRecursiveStrobeTime,
        kOutputRecursiveStrobeKeyframe
    }
}
