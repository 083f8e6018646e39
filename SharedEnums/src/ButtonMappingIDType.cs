/*
 * Names the six button-mapping targets as values 0 to 5, plus two alias sets, the Master names and
 * the Me names, that reuse those same values. Every alias is defined from a kButtonMap constant,
 * so changing a kButtonMap number moves its aliases with it.
 */
namespace SharedEnums
{
    /// <summary>
    /// kButtonMapLow to kButtonMapHigh is the inclusive range 0 to 5; kButtonMapCount is 6.
    /// </summary>
    public enum ButtonMappingIDType
    {
        #region kButtonMapME1
        kButtonMapME1 = 0x0,
        #endregion
        #region kButtonMapME2
        kButtonMapME2 = 0x1,
        #endregion
        #region kButtonMapME3
        kButtonMapME3 = 0x2,
        #endregion
        #region kButtonMapPGM
        kButtonMapPGM = 0x3,
        #endregion
        #region kButtonMapME4
        /// <summary>
        /// kButtonMapME4 is 4, after PGM (3), so numeric order does not follow ME numbering.
        /// </summary>
        kButtonMapME4 = 0x4,
        #endregion
        #region kButtonMapAuxPanel
        kButtonMapAuxPanel = 0x5,
        #endregion
        #region kButtonMapCount
        /// <summary>
        /// One past kButtonMapHigh, so an array sized by it has one slot for each value from
        /// kButtonMapLow (0) to kButtonMapHigh (5).
        /// </summary>
        kButtonMapCount = 0x6,
        #endregion
        #region kButtonMapLow
        kButtonMapLow = 0x0,
        #endregion
        #region kButtonMapHigh
        kButtonMapHigh = 0x5,
        #endregion
        #region MasterAux
        /// <summary>
        /// Value 5 now has four names (kButtonMapAuxPanel, kButtonMapHigh, MasterAux, Aux), so
        /// Enum.ToString on it may return any of them, and two aliases of one value cannot both be
        /// case labels in a switch.
        /// </summary>
        MasterAux = kButtonMapAuxPanel,
        #endregion
        #region MasterME1
        MasterME1 = kButtonMapME1,
        #endregion
        #region MasterME2
        MasterME2 = kButtonMapME2,
        #endregion
        #region MasterME3
        MasterME3 = kButtonMapME3,
        #endregion
        #region MasterME4
        MasterME4 = kButtonMapME4,
        #endregion
        #region MasterMEPgmPst
        MasterMEPgmPst = kButtonMapPGM,
        #endregion
        #region Aux
        Aux = kButtonMapAuxPanel,
        #endregion
        #region Me1
        Me1 = kButtonMapME1,
        #endregion
        #region Me2
        Me2 = kButtonMapME2,
        #endregion
        #region Me3
        Me3 = kButtonMapME3,
        #endregion
        #region Me4
        Me4 = kButtonMapME4,
        #endregion
        #region MePgmPst
        MePgmPst = kButtonMapPGM,
        #endregion
    }
}
