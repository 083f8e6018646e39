namespace CplClient
{
    public enum E_TallyType
    {
        kTallyNone = -1,
        kTallyLookAhead = 0,     // ME 1 Live Lookahead
        kTallyOutput,            // Switcher Output
        kTallyBusSelection,      // Bus Selection
        kTallyMin = kTallyLookAhead,
        kTallyMax = kTallyBusSelection,
        /// <summary>
        /// All (3) is one past Max, and None (-1) lies below Min.
        /// </summary>
        kTallyAll = 3,
    }
}
