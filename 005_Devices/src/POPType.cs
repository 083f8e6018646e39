namespace Devices
{
    /// <summary>
    /// Kinds of pop-up used for rotation values.
    /// </summary>
    public enum POPType
    {
        SPOP,
        DPOP,
        MacroSPOP,
        KnobSPOP,
    }
}
