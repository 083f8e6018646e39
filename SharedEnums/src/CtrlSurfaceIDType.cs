/*
 * Numbers eight control surfaces 0 to 7 with inclusive bounds, a count and a default, then appends
 * further named identifiers from 9 to 0x14 that lie outside that range. Value 8 is only the count,
 * so no surface shares a value with a later identifier.
 */
namespace SharedEnums
{
    /// <summary>
    /// Eight surfaces, 0 to 7; kCtrlSurfaceAll (8) is the count.
    /// </summary>
    public enum CtrlSurfaceIDType
    {
        #region kCtrlSurface1
        kCtrlSurface1 = 0x0,
        #endregion
        #region kCtrlSurface2
        kCtrlSurface2 = 0x1,
        #endregion
        #region kCtrlSurface3
        kCtrlSurface3 = 0x2,
        #endregion
        #region kCtrlSurface4
        kCtrlSurface4 = 0x3,
        #endregion
        #region kCtrlSurface5
        kCtrlSurface5 = 0x4,
        #endregion
        #region kCtrlSurface6
        kCtrlSurface6 = 0x5,
        #endregion
        #region kCtrlSurface7
        kCtrlSurface7 = 0x6,
        #endregion
        #region kCtrlSurface8
        kCtrlSurface8 = 0x7,
        #endregion
        /// <summary>
        /// kCtrlSurfaceLow to kCtrlSurfaceHigh is inclusive, 0 to 7.
        /// </summary>
        kCtrlSurfaceLow = 0x0,
        kCtrlSurfaceHigh = 0x7,
        #region kCtrlSurfaceAll
        kCtrlSurfaceAll = 0x8,
        #endregion
        /// <summary>
        /// kCtrlSurfaceDefault aliases kCtrlSurface1.
        /// </summary>
        kCtrlSurfaceDefault = 0x0,
        #region eonyx1audio
        /// <summary>
        /// This and every later value lie above kCtrlSurfaceAll (8), so a range check against
        /// kCtrlSurfaceLow and kCtrlSurfaceHigh rejects them, and an array sized by kCtrlSurfaceAll
        /// has no slot for them.
        /// </summary>
        eonyx1audio = 0x9,
        #endregion
        #region eonyx1frame
        eonyx1frame = 0xA,
        #endregion
        #region eonyx1production
        eonyx1production = 0xB,
        #endregion
        #region eonyx1router
        eonyx1router = 0xC,
        #endregion
        #region eonyx2audio
        eonyx2audio = 0xD,
        #endregion
        #region eonyx2frame
        eonyx2frame = 0xE,
        #endregion
        #region eonyx2production
        eonyx2production = 0xF,
        #endregion
        #region eonyx2router
        eonyx2router = 0x10,
        #endregion
        #region eonyxorbit
        eonyxorbit = 0x11,
        #endregion
        #region NO_SURFACE
        NO_SURFACE = 0x12,
        #endregion
        #region UNDEFINED
        /// <summary>
        /// UNDEFINED (0x13) and Undefined (0x14) differ only in case but are different values, so a
        /// lookup by name must match case exactly.
        /// </summary>
        UNDEFINED = 0x13,
        #endregion
        #region Undefined
        Undefined = 0x14,
        #endregion
    }
}
