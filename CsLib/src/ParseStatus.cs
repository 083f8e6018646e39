namespace CsLib {
    /// <summary>
    /// The outcome of a ParseLib method. A fresh ResultOfParse starts as Invalid.
    /// </summary>
    public enum ParseStatus {
        Empty,
        Invalid,
        Ok,
        Ambiquous,
        Bad
    }
} // namespace
