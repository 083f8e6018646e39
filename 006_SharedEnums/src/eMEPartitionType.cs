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
        kMEPartitionNone
    }
}
