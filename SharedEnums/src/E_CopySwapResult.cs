namespace SharedEnums
{
    /// <summary>
    /// Passed as the list number when a source adjust item is set. CSSU_ALIAS_SOURCE_ADJUST is 1, the
    /// list number the source adjust list subscribes with, so the item reaches that list.
    /// </summary>
    public enum E_CopySwapResult
    {
        #region CSSU_ALIAS_SOURCE_ADJUST
        CSSU_ALIAS_SOURCE_ADJUST = 0x1,
        #endregion
    }
}
