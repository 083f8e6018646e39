/*
 * Show both sides at 0, front at 1 and back at 2. Both is first and default, and back is last.
 */
namespace SharedEnums {
    public enum eTEWarpPageTurnShowSides : int {
        kTEPageTurnShowBoth = 0,
        kTEPageTurnShowFront,
        kTEPageTurnShowBack,

        kTEPageTurnShowFirst = kTEPageTurnShowBoth,
        kTEPageTurnShowLast = kTEPageTurnShowBack,
        kTEPageTurnShowDefault = kTEPageTurnShowBoth,
    }
}
