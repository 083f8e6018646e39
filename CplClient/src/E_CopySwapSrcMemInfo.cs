namespace CplClient
{
    /// <summary>
    /// The value is a bit field: bits 0-1 hold the memory type, bits 2-3 the source kind and bits
    /// 4-7 the action, each read through its mask.
    /// </summary>
    public enum E_CopySwapSrcMemInfo
    {
        //  types of src memories that have sourceID
        kSrcMemKeyer = 1,
        kSrcMemBkgdUtil = 2,
        kSrcMemTypeMask = 0x03,
        //  types of source IDs
        kSrcMemSingleSource = 4,
        kSrcMemMultiSource = 8,
        kSrcMemSourceMask = 12,
        //  types of operations on source IDs
        kSrcMemActionOneToOne = 16,
        kSrcMemActionOneToMany = 32,
        /// <summary>
        /// kSrcMemActionManyToMany is 48, the bits of OneToOne and OneToMany together, so it can
        /// only be told apart by comparing the whole masked field.
        /// </summary>
        kSrcMemActionManyToMany = 48,
        kSrcMemActionNone = 64,
        kSrcMemActionMask = 240
    }
}
