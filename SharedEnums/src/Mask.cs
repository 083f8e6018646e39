namespace SharedEnums
{
    /// <summary>
    /// Bit masks over an E_DID. They are E_DID constants, not an enum of their own, because callers
    /// AND them with an E_DID. A panel offset id holds the shift level in bits 12 to 15 and the
    /// panel row in bits 8 to 11.
    /// </summary>
    public static class Mask
    {
        #region DID_OPERAND1_E_PANEL_SHIFT_LEVEL_MASK
        public const E_DID DID_OPERAND1_E_PANEL_SHIFT_LEVEL_MASK = (E_DID)0xF000;
        #endregion
        #region DID_OPERAND2_PANEL_TYPE_ROW_MASK
        public const E_DID DID_OPERAND2_PANEL_TYPE_ROW_MASK = (E_DID)0x0F00;
        #endregion
    }
}
