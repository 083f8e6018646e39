namespace SharedEnums
{
    /// <summary>
    /// Path type values as the paths report them, 1 to 4. Zero is none of them: it is also the value a
    /// merge of paths that disagree reports.
    /// </summary>
    public enum eOutputSource
    {
        #region eProgram
        eProgram = 0x1,
        #endregion
        #region ePreview
        ePreview = 0x2,
        #endregion
        #region eProgramPreview
        eProgramPreview = 0x3,
        #endregion
        #region eMix
        eMix = 0x4,
        #endregion
    }
}
