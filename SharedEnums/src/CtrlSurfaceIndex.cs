/*
 * Indexes the two control surfaces A (0) and B (1) in a suite; kNumCtrlSurfacesPerSuite is 2.
 */
namespace SharedEnums
{
    public enum CtrlSurfaceIndex
    {
        #region kCrtlSurfaceIndexA
        kCrtlSurfaceIndexA = 0x0,
        #endregion
        #region kCrtlSurfaceIndexB
        kCrtlSurfaceIndexB = 0x1,
        #endregion
        #region kNumCtrlSurfacesPerSuite
        kNumCtrlSurfacesPerSuite = 0x2,
        #endregion
        /// <summary>
        /// Both alias index A (0).
        /// </summary>
        kCrtlSurfaceIndex1st = 0x0,
        kCtrlSurfaceIndexDefault = 0x0,
    }
}
