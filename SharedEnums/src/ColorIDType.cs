/*
 * Numbers two colors 0 and 1, each with an alias: base for color 1 and wash for color 2.
 */
namespace SharedEnums
{
    public enum ColorIDType
    {
        #region kColor1
        kColor1 = 0x0,
        #endregion
        #region kColorBase
        kColorBase = 0x0,
        #endregion
        #region kColor2
        kColor2 = 0x1,
        #endregion
        #region kColorWash
        kColorWash = 0x1,
        #endregion
        #region kColorAll
        kColorAll = 0x2,
        #endregion
        #region NUM_ELEMS
        /// <summary>
        /// NUM_ELEMS equals kColorAll (2), the number of distinct color values before it.
        /// </summary>
        NUM_ELEMS = kColorAll,
        #endregion
    }
}
