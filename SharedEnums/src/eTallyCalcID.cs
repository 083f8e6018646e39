/*
 * Calculator IDs run 1 to 12, with none and the tally manager sharing 0.
 */
namespace SharedEnums {
    public enum eTallyCalcID : int {
        kTallyCalcNone              = 0,
        kTallyCalcTallyMgr          = 0,
        kTallyCalc1                 = 1,
        kTallyCalc2                 = 2,
        kTallyCalc3                 = 3,
        kTallyCalc4                 = 4,
        kTallyCalc5                 = 5,
        kTallyCalc6                 = 6,
        kTallyCalc7                 = 7,
        kTallyCalc8                 = 8,
        kTallyCalc9                 = 9,
        kTallyCalc10                = 10,
        kTallyCalc11                = 11,
        kTallyCalc12                = 12,

        /// <summary>
        /// The four on-air aliases map to calculators 1, 6, 7 and 8, which are not a consecutive
        /// run.
        /// </summary>
        kTallyCalcOnAirS1           = kTallyCalc1,
        kTallyCalcOnAirS2           = kTallyCalc6,
        kTallyCalcOnAirS3           = kTallyCalc7,
        kTallyCalcOnAirS4           = kTallyCalc8,

        kTallyCalcMin = kTallyCalc1,
        kTallyCalcMax = kTallyCalc12,

        /// <summary>
        /// kTallyCalcAll follows Max at 13, and eTallyCalcMnEngSuite is fixed at 14, just above it.
        /// </summary>
        kTallyCalcAll,
        eTallyCalcMnEngSuite = 14,
    }
}
