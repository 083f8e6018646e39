/*
 * Numbers nine physical keyer pairs 0 to 8, three each under the MEA3, MEB3 and MEC3 prefixes, and
 * gives each a short alias such as A3_1.
 */
namespace SharedEnums
{
    public enum ePhysicalKeyerPair
    {
        kPhysicalKeyerPair_MEA3_1 = 0,
        kPhysicalKeyerPair_MEA3_2 = 1,
        kPhysicalKeyerPair_MEA3_3 = 2,

        kPhysicalKeyerPair_MEB3_1 = 3,
        kPhysicalKeyerPair_MEB3_2 = 4,
        kPhysicalKeyerPair_MEB3_3 = 5,

        kPhysicalKeyerPair_MEC3_1 = 6,
        kPhysicalKeyerPair_MEC3_2 = 7,
        kPhysicalKeyerPair_MEC3_3 = 8,

        /// <summary>
        /// Takes the value 9, the count of pairs before it.
        /// </summary>
        kPhysicalKeyerPairCount,

        kPhysicalKeyerPairFirst = kPhysicalKeyerPair_MEA3_1,
        kPhysicalkeyerPairLast = kPhysicalKeyerPair_MEC3_3,
        /// <summary>
        /// Marker values 253 to 256 sit outside the counted 0 to 8 range.
        /// </summary>
        kPhysicalKeyerPairNative = 253,
        kPhysicalKeyerPairNone = 254,

        kPhysicalkeyerPairAcquisition = 255,
        ALL = 256,
        A3_1 = kPhysicalKeyerPair_MEA3_1,
        A3_2 = kPhysicalKeyerPair_MEA3_2,
        A3_3 = kPhysicalKeyerPair_MEA3_3,
        B3_1 = kPhysicalKeyerPair_MEB3_1,
        B3_2 = kPhysicalKeyerPair_MEB3_2,
        B3_3 = kPhysicalKeyerPair_MEB3_3,
        C3_1 = kPhysicalKeyerPair_MEC3_1,
        C3_2 = kPhysicalKeyerPair_MEC3_2,
        C3_3 = kPhysicalKeyerPair_MEC3_3,

    }
}
