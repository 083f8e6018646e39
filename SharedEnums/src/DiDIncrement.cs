namespace SharedEnums
{
    /// <summary>
    /// Steps between the ids of consecutive devices of one kind. The external device info properties of
    /// device n are n * 0x10 past device 0's.
    /// </summary>
    public enum DiDIncrement
    {
        #region DID_EXT_DEV_INFO
        DID_EXT_DEV_INFO = 0x10,
        #endregion
    }
}
