/*
 * Numbers tally calculators 1 to 6 with 7 for all, while 0 is shared by kTallyCalcTallyMgr and
 * kTallyCalcNone, so those two compare equal.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyCalcID
    {
        kTallyCalcTallyMgr = 0,
        kTallyCalcMin = 1,
        kTallyCalc1 = kTallyCalcMin,
        kTallyCalc2,
        kTallyCalc3,
        kTallyCalc4,
        kTallyCalc5,
        kTallyCalc6,
        kTallyCalcMax = kTallyCalc6,
        kTallyCalcAll = 7,
        kTallyCalcNone = 0
    }
}
