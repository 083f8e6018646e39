
/*
 * Defines tally calculation IDs, numbered from zero, and tally system kinds.
 */
namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public enum E_TallyCalcId
    {
        Suite1OnAir,
        Calc1,
        Calc2,
        Calc3,
        Calc4,
        Suite2OnAir,
        Suite3OnAir,
        Suite4OnAir,
        Calc5,
        Calc6,
        Calc7,
        Calc8,
    }

    public enum TallySystem
    {
        /// <summary>
        /// Starts at 1, so Relay is 2 and MVTally is 3, and zero matches no member.
        /// </summary>
        LDKCamera = 1,
        Relay,
        MVTally,
    }
}
