/*
 * Tributaries run 0 to 17, with -1 for none. Each key takes a video-then-key pair, so key n V is
 * 2n-2 and K is 2n-1; for example, Key4K is 7.
 */
namespace SharedEnums {
    public enum eTallyBusIsoMETrib : int {
        kTallyBusIsoMETribNone      = -1,
        kTallyBusIsoMETribKey1V     = 0,
        kTallyBusIsoMETribKey1K     = 1,
        kTallyBusIsoMETribKey2V     = 2,
        kTallyBusIsoMETribKey2K     = 3,
        kTallyBusIsoMETribKey3V     = 4,
        kTallyBusIsoMETribKey3K     = 5,
        kTallyBusIsoMETribKey4V     = 6,
        kTallyBusIsoMETribKey4K     = 7,
        kTallyBusIsoMETribKey5V     = 8,
        kTallyBusIsoMETribKey5K     = 9,
        kTallyBusIsoMETribKey6V     = 10,
        kTallyBusIsoMETribKey6K     = 11,
        /// <summary>
        /// Background and utility slots follow at 12 to 17, with C and D placed after the two
        /// utilities.
        /// </summary>
        kTallyBusIsoMETribBkgdA     = 12,
        kTallyBusIsoMETribBkgdB     = 13,
        kTallyBusIsoMETribUtil1     = 14,
        kTallyBusIsoMETribUtil2     = 15,
        kTallyBusIsoMETribBkgdC     = 16,
        kTallyBusIsoMETribBkgdD     = 17,

        kTallyBusIsoMETribMin = kTallyBusIsoMETribKey1V,
        kTallyBusIsoMETribMax = kTallyBusIsoMETribBkgdD,

        /// <summary>
        /// kTallyBusIsoTribAll follows Max at 18, which equals the number of tributaries.
        /// </summary>
        kTallyBusIsoTribAll,
    }
}
