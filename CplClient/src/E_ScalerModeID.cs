namespace CplClient
{
    public enum E_ScalerModeID
    {
        kScalerBypass = 0,          // First element should always be 0, not previous enum
        kDirect = -1,               // New code always uses scalers directly
        kCustom = -2,
        /// <summary>
        /// The explicit 1 restarts counting after the negative values, so SetDefDirect is 2 and
        /// MatchDefInsert is 3.
        /// </summary>
        kScalerMatchDefDirect = 1,  // New code always uses scalers directly
        kScalerSetDefDirect,        // New code always uses scalers directly

        // These modes should no longer be reported by board
        kScalerMatchDefInsert,
    }
}
