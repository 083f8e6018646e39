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
        /// <summary>
        /// The menu's names: iDPM for a delegation that opens a menu, Macro for a macro button.
        /// </summary>
        iDPM = DPOP,
        Macro = MacroSPOP,
    }
}
