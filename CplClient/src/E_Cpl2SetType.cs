namespace CplClient
{
    /// <summary>
    /// Values mix a mode (0 to 2) with flag bits 4 and 8; kCpl2CYNEBEXDefault at 10 sets bits 8
    /// and 2, which is the Toggle and Detent bits together.
    /// </summary>
    public enum E_Cpl2SetType
    {
        kCpl2Absolute = 0,
        kCpl2Relative = 1,
        kCpl2Detent = 2,
        kCpl2Default = 4, // If this bit is set, ignore kCpl2Detent flag and forceDefault.
        kCpl2Toggle = 8, // If this bit is set, ignore kCpl2Detent flag and toggle.
        kCpl2CYNEBEXDefault = 10,
        kCpl2Invalid = 99
    }
}
