namespace MMS_Master.Pages.iDPM.SplitMirror
{
    /// <summary>
    /// Split mirror feature 
    /// </summary>
    public enum FrSplitFeature
    {
        /// <summary>Both images are visible, not just a border reveal</summary>
        DoubleImage,
        /// <summary>Specifies the number of slits</summary>
        SlitsOn, 
        /// <summary>Mirrors the top of the image</summary>
        MirrorTop,
        /// <summary>Mirrors the right of the image</summary>
        MirrorRight,
        /// <summary>Mirrors the left of the image</summary>
        MirrorLeft,
        /// <summary>Mirrors the bottom of the image</summary>
        MirrorBottom,
    }

    /// <summary>
    /// Parameter groups
    /// </summary>
    public enum ParamType
    {
        /// <summary>Controls number of splits</summary>
        Splits,
        /// <summary>Controls number of side separation</summary>
        SeparateSides,
        /// <summary>Animation's CurveTime param</summary>
        Curve,
        /// <summary>Used for messages during reset; ignore for animation</summary>
        None
    }
}
