namespace SharedEnums
{
    /// <summary>
    /// Absolute, Relative and Detent are 0, 1, 2, while Default and Toggle are 4 and 8.
    /// </summary>
    public enum E_Cpl2SetType
    {
        #region kCpl2Absolute
        kCpl2Absolute = 0x0,
        #endregion
        #region kCpl2Relative
        kCpl2Relative = 0x1,
        #endregion
        #region kCpl2Detent
        kCpl2Detent = 0x2,
        #endregion
        #region kCpl2Default
        kCpl2Default = 0x4,
        #endregion
        #region kCpl2Toggle
        kCpl2Toggle = 0x8,
        #endregion
        #region kCpl2GVGDefault
        /// <summary>
        /// kCpl2GVGDefault is 0xA, equal to Toggle and Relative-style bits 8|2 combined.
        /// </summary>
        kCpl2GVGDefault = 0xA,
        #endregion
        #region kCpl2Invalid
        /// <summary>
        /// kCpl2Invalid is 0x63 (99), outside every other value.
        /// </summary>
        kCpl2Invalid = 0x63,
        #endregion
    }
}
