namespace SharedEnums
{
    /// <summary>
    /// Family bytes (bits 24 to 31) of parameter groups. The EDPM partitions are in the keyer partition
    /// family 14 (kDIDMEKeyerPriSec), like the keyers' partitions.
    /// </summary>
    public enum E_ParameterGroups
    {
        #region kEDPMPartition1
        kEDPMPartition1 = 0xE,
        #endregion
    }
}
