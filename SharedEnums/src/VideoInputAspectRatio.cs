namespace SharedEnums
{
    /// <summary>
    /// A clip store channel's input aspect ratio, in the numbers SetInputAspectRatio takes: undefined
    /// 0, 16:9 1, 4:3 2.
    /// </summary>
    public enum VideoInputAspectRatio
    {
        #region eUndefined
        eUndefined = 0x0,
        #endregion
        #region e16_9
        e16_9 = 0x1,
        #endregion
        #region e4_3
        e4_3 = 0x2,
        #endregion
    }
}
