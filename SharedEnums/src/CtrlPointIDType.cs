/*
 * Numbers sixteen control points 0 through 15, adds kCtrlPointAll at 16, and declares First and
 * Last aliases that bound the individual points. A loop from kCtrlPointFirst to kCtrlPointLast
 * inclusive visits each point once and never reaches the All value.
 */
namespace SharedEnums
{
    public enum CtrlPointIDType
    {
        #region kCtrlPoint1
        /// <summary>
        /// Each kCtrlPointN equals N minus one, so point 1 is 0 and point 16 is 0xF (15).
        /// </summary>
        kCtrlPoint1 = 0x0,
        #endregion
        #region kCtrlPoint2
        kCtrlPoint2 = 0x1,
        #endregion
        #region kCtrlPoint3
        kCtrlPoint3 = 0x2,
        #endregion
        #region kCtrlPoint4
        kCtrlPoint4 = 0x3,
        #endregion
        #region kCtrlPoint5
        kCtrlPoint5 = 0x4,
        #endregion
        #region kCtrlPoint6
        kCtrlPoint6 = 0x5,
        #endregion
        #region kCtrlPoint7
        kCtrlPoint7 = 0x6,
        #endregion
        #region kCtrlPoint8
        kCtrlPoint8 = 0x7,
        #endregion
        #region kCtrlPoint9
        kCtrlPoint9 = 0x8,
        #endregion
        #region kCtrlPoint10
        kCtrlPoint10 = 0x9,
        #endregion
        #region kCtrlPoint11
        kCtrlPoint11 = 0xA,
        #endregion
        #region kCtrlPoint12
        kCtrlPoint12 = 0xB,
        #endregion
        #region kCtrlPoint13
        kCtrlPoint13 = 0xC,
        #endregion
        #region kCtrlPoint14
        kCtrlPoint14 = 0xD,
        #endregion
        #region kCtrlPoint15
        kCtrlPoint15 = 0xE,
        #endregion
        #region kCtrlPoint16
        kCtrlPoint16 = 0xF,
        #endregion
        #region kCtrlPointAll
        /// <summary>
        /// 0x10 (16) equals the number of individual points declared before it.
        /// </summary>
        kCtrlPointAll = 0x10,
        #endregion
        /// <summary>
        /// First and Last alias kCtrlPoint1 and kCtrlPoint16; declared after All, they add no new
        /// values.
        /// </summary>
        kCtrlPointFirst = 0x0,
        kCtrlPointLast = 0xF,
    }
}
