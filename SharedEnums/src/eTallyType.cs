/*
 * Names tally types and their aliases; every alias after kTallyAll reuses the number of one type
 * from 0 to 2.
 */
namespace SharedEnums
{
    /// <summary>
    /// None is -1; the types are 0 to 2, and All is 3.
    /// </summary>
    public enum eTallyType : int
    {
        kTallyNone = -1,
        kTallyLookAhead = 0,
        kTallyOutput,
        kTallyBusSelection,

        kTallyMin = kTallyLookAhead,
        kTallyMax = kTallyBusSelection,
        /// <summary>
        /// Takes kTallyMax plus one, and the aliases after it take explicit numbers, so they leave
        /// it unchanged.
        /// </summary>
        kTallyAll,
        eKeyerMaskTally = kTallyBusSelection,
        ePreviewTally = kTallyLookAhead,
        eProgramTally = kTallyOutput,
        PGM = kTallyOutput,
        BUS = kTallyBusSelection,
        LA = kTallyLookAhead,
        OutputTally = kTallyOutput,
    };
}
