namespace SharedEnums
{
    /// <summary>
    /// Kinds of suite device ids, OR'd into E_DID.eSUITE_IDS. Graphic control commands put
    /// kGraphicControl (5) of eMachineControlObjectType in bits 8 to 11, clear of the low byte of the
    /// base id.
    /// </summary>
    public enum eSuiteIDs
    {
        #region GRAPHIC_CONTROL_CMDS
        GRAPHIC_CONTROL_CMDS = 0x500,
        #endregion
    }
}
