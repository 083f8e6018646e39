/*
 * Strobe over at 0, under at 1 and erase at 2.
 */
namespace SharedEnums {
    public enum eTEOutputRecursiveStrobeMode : int {
        kOutputRecursiveStrobeOver = 0,
        kOutputRecursiveStrobeUnder,
        kOutputRecursiveStrobeErase
    }
}
