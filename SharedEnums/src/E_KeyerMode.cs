namespace SharedEnums
{
    /// <summary>
    /// Keyer modes, numbered 0 to 4 in declared order, so reordering changes their values.
    /// </summary>
    public enum E_KeyerMode
    {
        kFixLinear,
        kAdjLinear,
        kLumaKey,
        kChromaKey,
        kPresetPattern
    };
}
