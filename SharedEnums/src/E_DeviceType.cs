namespace SharedEnums
{
    /// <summary>
    /// Device kinds as E_DID fields. The background colour and wash kinds are family bytes (bits 24 to
    /// 31) of the background generator matte colour and matte path families. DT_CHANNEL is one step of
    /// the channel field (bits 4 to 7), as EDPM channel c is the EDPM id plus 16 * (c - 1).
    /// </summary>
    public enum E_DeviceType
    {
        #region DT_BKGD_COLOR
        DT_BKGD_COLOR = 0x39000000,
        #endregion
        #region DT_BKGD_WASH
        DT_BKGD_WASH = 0x50000000,
        #endregion
        #region DT_CHANNEL
        DT_CHANNEL = 0x10,
        #endregion
    }
}
