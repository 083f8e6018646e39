/*
 * Partition selectors for an ME. Many members have no initializer and take the previous member's
 * value plus one, so inserting or moving one shifts every implicit code after it.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Implicit values: Pri 0, Sec 1, All 2, Cnt 2, None 3. Cnt equals All, which gives two
    /// partitions.
    /// </summary>
    public enum eMEPartitionType
    {
        kMEPartitionPri=0,
        kMEPartitionSec,
        kMEPartitionAll,
        kMEPartitionCnt = kMEPartitionAll,
        kMEPartitionNone,
        /// <summary>
        /// Implicit numbering continues from None (3): eBkgdTransition 4, eMePartition 5,
        /// ePartUSKeyer 6.
        /// </summary>
        eBkgdTransition,
        eMePartition,
        ePartUSKeyer,
        Foreground = kMEPartitionAll,
        HORIZONTAL = 8,
        /// <summary>
        /// kPartitionLinkOn takes 9, one past HORIZONTAL; no member takes 7 or 10.
        /// </summary>
        kPartitionLinkOn,
        Matte = kMEPartitionSec,
        mePART_FILL = 11,
        /// <summary>
        /// mePART_KEY, mePART_TDW and QUAD take 12, 13 and 14, counting up from mePART_FILL.
        /// </summary>
        mePART_KEY,
        mePART_TDW,
        QUAD,
        Split = kMEPartitionPri,
        VERTICAL = 16,
        BOTH = kMEPartitionAll,
        Both = kMEPartitionAll,
        ePrimaryPartition = kMEPartitionPri,
        eSecondaryPartition = kMEPartitionSec,
        kMEPartA = kMEPartitionPri,
        kMEPartB = kMEPartitionSec,
        kPartitionTypePrimary = kMEPartitionPri,
        kPartitionTypeSecond = kMEPartitionSec,
        kPrimaryOnly = kMEPartitionPri,
        kPrimarySecondary = kMEPartitionAll,
        kSecondaryOnly = kMEPartitionSec,
        /// <summary>
        /// NUM_ELEMS aliases Cnt, so it is 2, the same value as All and Both.
        /// </summary>
        NUM_ELEMS = kMEPartitionCnt,
        P1 = kMEPartitionPri,
        P2 = kMEPartitionSec,
        PRIMARY = kMEPartitionPri,
        Primary = kMEPartitionPri,
        SECONDARY = kMEPartitionSec,
        Secondary = kMEPartitionSec,
    }
}
