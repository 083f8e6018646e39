/*
 * Numbers six auto-transition slots from 0 to 5 in declaration order, and gives kAutoTransAll the
 * next value, 6.
 */
namespace SharedEnums
{
    public enum AutoTransIDType
    {
        #region kAutoTrans1
        kAutoTrans1 = 0x0,
        #endregion
        #region kAutoTrans2
        kAutoTrans2 = 0x1,
        #endregion
        #region kAutoTrans3
        kAutoTrans3 = 0x2,
        #endregion
        #region kAutoTrans4
        kAutoTrans4 = 0x3,
        #endregion
        #region kAutoTrans5
        kAutoTrans5 = 0x4,
        #endregion
        #region kAutoTrans6
        kAutoTrans6 = 0x5,
        #endregion
        #region kAutoTransAll
        /// <summary>
        /// At 6, one past kAutoTrans6 (5), this value falls outside the 0 to 5 run of individual
        /// slots.
        /// </summary>
        kAutoTransAll = 0x6,
        #endregion
    }
}
