/*
 * Names crossbar layouts: the four button layouts 0 to 3, bounded by First, Last and All as in
 * CrossbarTypes, then extra layout values from 5 to 0xC and a block of aliases that map other
 * names onto the four button layouts. Past 4 the two enums part ways: CrossbarTypes.XB_Aux is 5,
 * which cast to this enum reads as Crossbar30.
 */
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
        #region Crossbar30
        /// <summary>
        /// This and every value after it, up to Unknown (0xC), lie above All (4), so a check from
        /// First to Last rejects them, None and Unknown included.
        /// </summary>
        Crossbar30 = 0x5,
        #endregion
        #region HD
        HD = 0x6,
        #endregion
        #region k15self
        k15self = 0x7,
        #endregion
        #region k20self
        k20self = 0x8,
        #endregion
        #region k25self
        k25self = 0x9,
        #endregion
        #region None
        None = 0xA,
        #endregion
        #region SymSD
        SymSD = 0xB,
        #endregion
        #region Unknown
        Unknown = 0xC,
        #endregion
        #region Crossbar15
        /// <summary>
        /// Each alias resolves to one of k35Button (0), k25Button (1), k15Button (2) or k20Button
        /// (3); Crossbar30 above is a separate value, not an alias of any of them.
        /// </summary>
        Crossbar15 = k15Button,
        #endregion
        #region Crossbar20
        Crossbar20 = k20Button,
        #endregion
        #region Crossbar25
        Crossbar25 = k25Button,
        #endregion
        #region eXbar_3_15_Type
        eXbar_3_15_Type = k15Button,
        #endregion
        #region eXbar_3_20_Type
        eXbar_3_20_Type = k20Button,
        #endregion
        #region eXbar_3_25_Type
        eXbar_3_25_Type = k25Button,
        #endregion
        #region eXbar_3_35_Type
        eXbar_3_35_Type = k35Button,
        #endregion
        #region Fifteen
        Fifteen = k15Button,
        #endregion
        #region ThirtyFive
        ThirtyFive = k35Button,
        #endregion
        #region Twenty
        Twenty = k20Button,
        #endregion
        #region TwentyFive
        TwentyFive = k25Button,
        #endregion
    }
}
