namespace SharedEnums
{
    /// <summary>
    /// Acquisition status OR'd into the logical machine id, in bits 8 to 11, clear of the machine id
    /// code in the low nibble.
    /// </summary>
    public enum E_SuiteMachineIDAcquisitionStatus
    {
        #region AS_DESIRED
        AS_DESIRED = 0x100,
        #endregion
    }
}
