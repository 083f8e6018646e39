namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// The two permissions are bit flags: AnyOperationPermitted is SavesPermitted | LoadPermitted
    /// (0x1 | 0x2 = 0x3), so test each bit by masking.
    /// </summary>
    public enum MemoryCheckResult
    {
        /// <summary>Operation not permitted</summary>
        NoOperationsPermitted = 0x00,
        /// <summary>All save operations are permitted</summary>
        SavesPermitted = 0x01,
        /// <summary>All load operations are permitted</summary>
        LoadPermitted = 0x2,
        /// <summary>All operations are permitted</summary>
        AnyOperationPermitted = 0x3
    }
}
