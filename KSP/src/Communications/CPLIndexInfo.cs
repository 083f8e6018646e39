namespace KSP.Communications
{
    /// <summary>
    /// Source numbers of the panel buttons that are no real source. Real sources are above 0.
    /// </summary>
    public enum CPLIndexInfo
    {
        PKC_SOURCE_NONE = -1
    }

    /// <summary>
    /// Virtual source numbers of the shift buttons of a row; -2 to -4 select the 2nd to 4th source
    /// set.
    /// </summary>
    public enum ButtonBusOptions
    {
        Shift1 = -2,
        Shift2 = -3,
        Shift3 = -4
    }
}
