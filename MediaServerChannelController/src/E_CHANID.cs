namespace MediaServerChannelController
{
    /// <summary>
    /// Bases of the transition path channels of an M/E partition. Adding the path's own offset
    /// (M/E index in the low nibble, partition 2 at +0x10) gives the switcher device id; each base
    /// is the first member of its SharedEnums.E_DID family.
    /// </summary>
    public enum E_CHANID : long
    {
        /// <summary>kDIDMEPartitionTransWipe: border of transition wipe 1 (wipe 2 at +0x100).</summary>
        BTW1_CC = 0x31000000,
        /// <summary>kDIDMEPartitionTransWipeGen: matte wash of transition 1 (transition 2 at +0x100).</summary>
        CLMP1_CC = 0x36000000,
        /// <summary>kDIDMEPartitionTransWipeGenColor: matte colour (generator 2 at +0x1000, colour 2 at +0x10000).</summary>
        CLM1_CC = 0x37000000,
        /// <summary>kDIDMEPartition: the partition's transition ramp.</summary>
        TXRM1_CC = 0x03000000
    }
}
