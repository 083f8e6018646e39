namespace MMS_Master.Pages.iDPM.Lighting
{
    /// <summary>
    /// Light source type. Off is value zero, so a default Source means lighting is off. The order
    /// matches the eDPM LightType.
    /// </summary>
    public enum Source
    {
        /// <summary>Lighting off</summary>
        Off,
        /// <summary>The light source is a point</summary>
        Point,
        /// <summary>The light source is a bar; a cinema style line of light </summary>
        Bar,
        /// <summary>The light source is a plane</summary>
        Plane
    }

    /// <summary>
    /// Lighting parameter groups in the same order as the eDPM lighting ParamType. None is last, so
    /// it never matches an adjustable group.
    /// </summary>
    public enum ParamType
    {
        /// <summary>Color of shadow on the background</summary>
        ShadowColor,
        /// <summary>The x/y position of the light source</summary>
        Position,
        /// <summary>The x/y and z rotation values of the plane light source</summary>
        Rotation,
        /// <summary>The intensity and width of the light source</summary>
        Appearance,
        /// <summary>The intensity, width, and length of the flare</summary>
        Flare,
        /// <summary>The color of the light source</summary>
        LightColor,
        /// <summary>The color of the flare</summary>
        FlareColor,
        /// <summary>Animation's CurveTime param</summary>
        Curve,
        /// <summary>Used for messages during reset; ignore for animation</summary>
        None
    }
}
