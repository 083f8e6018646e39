/*
 * Numbers the two U background buses 0 and 1, with kBkgdBusAll at 2.
 */
namespace SharedEnums
{
    public enum BkgdBusIDType
    {
        /// <summary>
        /// Aliases kBkgdBusU1 (0) as the start of the range.
        /// </summary>
        kBkgdBusFirst = 0x0,
        #region kBkgdBusU1
        kBkgdBusU1 = 0x0,
        #endregion
        #region kBkgdBusU2
        kBkgdBusU2 = 0x1,
        #endregion
        #region kBkgdBusAll
        kBkgdBusAll = 0x2,
        #endregion
    }
}
