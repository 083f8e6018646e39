/*
 * Names two background bus pairs, AB as 0 and U1U2 as 1, plus kBkgdBusPairAll at 2.
 */
namespace SharedEnums
{
    public enum BkgdBusPairIDType
    {
        #region kBkgdBusPairAB
        kBkgdBusPairAB = 0x0,
        #endregion
        #region kBkgdBusPairU1U2
        kBkgdBusPairU1U2 = 0x1,
        #endregion
        #region kBkgdBusPairAll
        kBkgdBusPairAll = 0x2,
        #endregion
    }
}
