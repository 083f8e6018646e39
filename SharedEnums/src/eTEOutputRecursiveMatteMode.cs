/*
 * Recursive matte none at 0, matte at 1 and rainbow at 2.
 */
namespace SharedEnums {
    public enum eTEOutputRecursiveMatteMode : int {
        kOutputRecursiveMatteNone = 0,
        kOutputRecursiveMatteMatte,
        kOutputRecursiveMatteRainbow
    }
}
