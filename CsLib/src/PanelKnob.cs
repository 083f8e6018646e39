namespace CsLib {
    /// <summary>
    /// The knob module of the panel, reached over a serial (COM) port.
    /// </summary>
    public static class PanelKnob {
        /// <summary>
        /// The COM port number used until the program finds the knob device (COM1).
        /// </summary>
        public const int ComPortDefault = 1;
    }
} // namespace
