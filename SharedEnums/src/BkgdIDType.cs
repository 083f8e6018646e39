/*
 * Numbers background sources A, B, U1 and U2 as 0 to 3, with All at 4, ePGMBkgd at 5 and kBkgdNone
 * at 0x7F.
 */
namespace SharedEnums
{
    public enum BkgdIDType
    {
        #region kBkgdA
        kBkgdA = 0x0,
        #endregion
        #region kBkgdB
        kBkgdB = 0x1,
        #endregion
        #region kBkgdLast
        /// <summary>
        /// kBkgdLast equals kBkgdB (1), so a range from kBkgdFirst to kBkgdLast covers only A and
        /// B, not U1 or U2.
        /// </summary>
        kBkgdLast = 0x1,
        #endregion
        #region kBkgdU1
        kBkgdU1 = 0x2,
        #endregion
        #region kBkgdU2
        kBkgdU2 = 0x3,
        #endregion
        #region kBkgdAll
        kBkgdAll = 0x4,
        #endregion
        kBkgdFirst = 0x0,
        #region kBkgdNone
        kBkgdNone = 0x7F,
        #endregion
        #region ePGMBkgd
        ePGMBkgd = 0x5,
        #endregion
    }
}
