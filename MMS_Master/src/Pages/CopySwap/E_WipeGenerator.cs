namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Implicit values follow declaration order, so K1 is 0 and S2 is 5.
    /// </summary>
    public enum E_WipeGenerator
    {
        K1, // Key 1
        K2, // Key 2
        P1, // Program 1
        P2, // Program 2
        S1, // Preset 1
        S2, // Preset 2
    }
}
