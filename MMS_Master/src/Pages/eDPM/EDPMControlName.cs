namespace MMS_Master.Pages.eDPM
{
    /// <summary>
    /// wipe control type enums
    /// </summary>
    public enum E_WipeFunction
    {
        /// <summary>
        /// Values are implicit, from Modifiers 0 to MixPatternSelector 5.
        /// </summary>
        Modifiers, //shadow and glow
        Modulation, //wipe modulation
        PatternMix,
        Generator, //wipe generator
        PatternSelector,
        MixPatternSelector
    }


    /// <summary>
    /// The ': int' base is the default and changes nothing. Box is 0.
    /// </summary>
    public enum E_GenControlName : int
    {
        Box,
        KeyerWipe,
        Opacity,
        Size,
        FlipFlop
    }

    public enum E_WipePOUType : int
    {
        Keyer,
        Partition
    }

    public enum E_WipePatternType : int
    {
        WipePattern,
        MixPattern
    }
}
