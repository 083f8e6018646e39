namespace MMS_Master.Pages.eDPM.EDPM.SplitMirror
{
    /// <summary>
    /// Split mirror feature
    /// </summary>
    public enum E_FeatureType
    {
        /// <summary>
        /// The order differs from the iDPM FrSplitFeature, so the same name has different values.
        /// </summary>
        MirrorTop,
        MirrorRight,
        MirrorLeft,
        MirrorBottom,
        DoubleImage,
        SplitsOn
    }

    /// <summary>
    /// Parameter enum
    /// </summary>
    public enum E_ParamType
    {
        Splits,
        SeparateSides,
        Curve,
        None
    }
}
