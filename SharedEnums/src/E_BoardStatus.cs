namespace SharedEnums
{
    /// <summary>
    /// List numbers of the board status lists, which share one E_LID. Each board type has its own
    /// number; 0 is left to the plain board status list.
    /// </summary>
    public enum E_BoardStatus
    {
        #region REF_8x4
        REF_8x4 = 0x1,
        #endregion
        #region VIDEO_16x8
        VIDEO_16x8 = 0x2,
        #endregion
        #region VIDEO_8x4
        VIDEO_8x4 = 0x3,
        #endregion
    }
}
