/*
 * Tally setup tabs. Values are explicit, so TallyCalc1 through TallyCalc8 map to 2 through 9,
 * after RelayAssign and AirTally.
 */
namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public enum E_TallyTab
    {
        RelayAssign = 0,
        AirTally = 1,

        //Tally Calc tabs
        TallyCalc1 = 2,
        TallyCalc2 = 3,
        TallyCalc3 = 4,
        TallyCalc4 = 5,
        TallyCalc5 = 6,
        TallyCalc6 = 7,
        TallyCalc7 = 8,
        TallyCalc8 = 9,
    }
}
