using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Component types: the family byte (bits 24 to 31) of a DID.
    /// </summary>
    public enum E_CompType
    {
        /// <summary>
        /// The M/E partition transition wipes, whose DIDs GetPartTransWipeID decodes.
        /// </summary>
        Part_Trans_Wipe = (int)E_DID.kDIDMEPartitionTransWipe >> 24
    }
}
