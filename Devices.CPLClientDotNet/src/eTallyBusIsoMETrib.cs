/*
 * Numbers the tributaries of a tally bus from 0 to 17 in a fixed order: six keys, each with a V
 * and a K entry, then background and utility entries.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyBusIsoMETrib
    {
        kTallyBusIsoMETribMin = 0,
        kTallyBusIsoMETribKey1V = kTallyBusIsoMETribMin,
        kTallyBusIsoMETribKey1K,
        kTallyBusIsoMETribKey2V,
        kTallyBusIsoMETribKey2K,
        kTallyBusIsoMETribKey3V,
        kTallyBusIsoMETribKey3K,
        kTallyBusIsoMETribKey4V,
        kTallyBusIsoMETribKey4K,
        kTallyBusIsoMETribKey5V,
        kTallyBusIsoMETribKey5K,
        kTallyBusIsoMETribKey6V,
        kTallyBusIsoMETribKey6K,
        /// <summary>
        /// Implicit values continue the count, so BkgdA is 12, Util1 is 14 and BkgdD is 17.
        /// </summary>
        kTallyBusIsoMETribBkgdA,
        kTallyBusIsoMETribBkgdB,
        kTallyBusIsoMETribUtil1,
        kTallyBusIsoMETribUtil2,
        kTallyBusIsoMETribBkgdC,
        kTallyBusIsoMETribBkgdD,
        kTallyBusIsoMETribMax = kTallyBusIsoMETribBkgdD,
        /// <summary>
        /// 18 is one past kTallyBusIsoMETribMax, equal to the number of tributaries; the -1 below
        /// lies outside Min to Max.
        /// </summary>
        kTallyBusIsoTribAll = 18,
        kTallyBusIsoMETribNone = -1
    }
}
