namespace SharedEnums
{
    /// <summary>
    /// Passed as the list number when a router external device item is set. VerifyFile is 1, the list
    /// number the router external device list subscribes with, so the item reaches that list.
    /// </summary>
    public enum E_UpdateFlags
    {
        #region VerifyFile
        VerifyFile = 0x1,
        #endregion
    }
}
