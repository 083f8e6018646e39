/*
 * Two modes: page turn at 0 and page roll at 1.
 */
namespace SharedEnums {
    public enum eTEPageRollMode : int {
        kTEPageTurn = 0,
        kTEPageRoll,
    }
}
