namespace SharedEnums
{
    /// <summary>
    /// Sub-ids added to a frame-level device id; SID_BOARD addresses the board settings of a slot.
    /// </summary>
    public enum E_SID : uint
    {
        #region SID_BOARD
        SID_BOARD = 0x0,
        #endregion
    }
}
