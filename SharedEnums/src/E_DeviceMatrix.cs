namespace SharedEnums
{
    /// <summary>
    /// The matrix field of an E_DID, bits 16 to 23. Matrix 0 sets 2 in that field, as the background
    /// generator colour and wash ids do (0x39020100, 0x50020010).
    /// </summary>
    public enum E_DeviceMatrix
    {
        #region DM_MATRIX_0
        DM_MATRIX_0 = 0x20000,
        #endregion
    }
}
