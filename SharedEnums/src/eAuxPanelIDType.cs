namespace SharedEnums
{
    /// <summary>
    /// Aux panels of a control surface, counted from 0 like the other *IDType enums.
    /// </summary>
    public enum eAuxPanelIDType
    {
        #region kLocalAux1
        kLocalAux1 = 0x0,
        #endregion
    }
}
