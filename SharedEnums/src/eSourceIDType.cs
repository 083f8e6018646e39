namespace SharedEnums
{
    /// <summary>
    /// Router sources, counted from 0 like the other *IDType enums; source n is kSrcID01 + n - 1.
    /// </summary>
    public enum eSourceIDType
    {
        #region kSrcID01
        kSrcID01 = 0x0,
        #endregion
    }
}
