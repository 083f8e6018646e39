/*
 * Numbers tally output levels 0 to 5, with 6 as the count of levels and -1 outside the range.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyCalcLevel
    {
        kTallyOutputLevelMin = 0,
        kTallyOutputLevelME1 = kTallyOutputLevelMin,
        kTallyOutputLevelME2,
        kTallyOutputLevelME3,
        kTallyOutputLevelMEPgmPst,
        kTallyOutputLevelME5,
        kTallyOutputLevelAux,
        kTallyOutputLevelMax = kTallyOutputLevelAux,
        kTallyOutputLevelAll = 6,
        /// <summary>
        /// Default is 3, the same value as kTallyOutputLevelMEPgmPst.
        /// </summary>
        kTallyOutputLevelDefault = 3,
        kTallyOutputLevelNone = -1
    }
}
