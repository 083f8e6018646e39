namespace MMS_Master.Pages.iDPM.Border
{
    /// <summary>
    /// Border outline mode types
    /// </summary>
    public enum BorderMode
    {
        /// <summary>Border off</summary>
        Off,
        /// <summary>Square border</summary>
        Square,
        /// <summary>Round border</summary>
        Round
    }

    /// <summary>
    /// Border parameters
    /// </summary>
    public enum ParamType
    {
        /// <summary>Animation's CurveTime param</summary>
        Curve,
        /// <summary>Border color param</summary>
        BorderColor,
        /// <summary>Border width</summary>
        Width,
        /// <summary>Border softness</summary>
        Softness,
        /// <summary>Border opacity</summary>
        Opacity,
        /// <summary>Used for messages during reset; ignore for animation</summary>
        None
    }
}
