/*
 * Numbers two background generators 0 and 1, with an All value of 2.
 */
namespace SharedEnums
{
    public enum BkgdGenIDType
    {
        #region kBkgdGen1
        kBkgdGen1 = 0x0,
        #endregion
        #region kBkgdGen2
        kBkgdGen2 = 0x1,
        #endregion
        #region kBkgdGenAll
        kBkgdGenAll = 0x2,
        #endregion
        #region kBkgdGenAquisitions
        /// <summary>
        /// 15 and -1 lie outside the 0 to 2 run, so a loop from kBkgdGen1 to kBkgdGenAll never
        /// reaches them.
        /// </summary>
        kBkgdGenAquisitions = 15,
        #endregion
        #region kBkgdGenNone
        kBkgdGenNone = -1,
        #endregion
    }
}
