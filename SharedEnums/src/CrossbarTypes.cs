/*
 * Lists four crossbar button counts as 0 to 3 in the order 35, 25, 15, 20, so value order does not
 * follow button count.
 */
namespace SharedEnums
{
    public enum CrossbarTypes
    {
        #region kCrossbar35Button
        kCrossbar35Button = 0x0,
        #endregion
        #region kCrossbar25Button
        kCrossbar25Button = 0x1,
        #endregion
        #region kCrossbar15Button
        kCrossbar15Button = 0x2,
        #endregion
        #region kCrossbar20Button
        kCrossbar20Button = 0x3,
        #endregion
        #region kCrossbarDefault
        /// <summary>
        /// Default and First both alias 0, the 35-button crossbar, while Last is 3, the 20-button
        /// one.
        /// </summary>
        kCrossbarDefault = 0x0,
        #endregion
        kCrossbarTypeFirst = 0x0,
        kCrossbarTypeLast = 0x3,
        #region kCrossbarTypeAll
        kCrossbarTypeAll = 0x4,
        #endregion
        #region XB_Aux
        /// <summary>
        /// At 5, XB_Aux lies past kCrossbarTypeAll (4) and outside the First-to-Last range.
        /// </summary>
        XB_Aux = 0x5,
        #endregion
    }
}
