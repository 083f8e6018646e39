/*
 * Logical keyer pairs 0 to 3 with -1 for none; kLogicalKeyerPairCount becomes 4, and acquisition
 * sits apart at 255.
 */
namespace SharedEnums
{
    public enum eLogicalKeyerPair
    {
        kLogicalKeyerPairNone = -1,
        kLogicalKeyerPair_12 = 0,
        kLogicalKeyerPair_34 = 1,
        kLogicalKeyerPair_56 = 2,
        kLogicalKeyerPair_78 = 3,

        kLogicalKeyerPairCount,

        kLogicallKeyerPairFirst = kLogicalKeyerPair_12,
        kLogicalkeyerPairLast = kLogicalKeyerPair_78,

        kLogicalkeyerPairAcquisition = 255

    }
}
