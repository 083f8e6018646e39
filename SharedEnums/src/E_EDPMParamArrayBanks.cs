namespace SharedEnums
{
    /// <summary>
    /// EDPM parameter banks, counted from 0; the value goes into the low nibble of a sublevel id, where
    /// the EDPM sits at 10 (kDIDEDPM is the M/E base plus 10), so bank 11 is 10.
    /// </summary>
    public enum E_EDPMParamArrayBanks
    {
        #region eDpm_Bank_11
        eDpm_Bank_11 = 0xA,
        #endregion
    }
}
