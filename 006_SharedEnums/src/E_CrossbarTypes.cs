namespace SharedEnums
{
    /// <summary>
    /// Same values as CrossbarTypes under shorter names; keep both in step.
    /// </summary>
    public enum E_CrossbarTypes
    {
        #region CrossbarDefault
        CrossbarDefault = 0x0,
        #endregion
        #region First
        /// <summary>
        /// CrossbarDefault, First and k35Button are all 0; First to Last (3) is inclusive and All
        /// (4) is the count.
        /// </summary>
        First = 0x0,
        #endregion
        #region k35Button
        k35Button = 0x0,
        #endregion
        #region k25Button
        k25Button = 0x1,
        #endregion
        #region k15Button
        k15Button = 0x2,
        #endregion
        #region k20Button
        k20Button = 0x3,
        #endregion
        #region Last
        Last = 0x3,
        #endregion
        #region All
        All = 0x4,
        #endregion
    }
}
