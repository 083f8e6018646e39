namespace MMS_Master.Pages.eDPM.EDPM.Lighting
{
    /// <summary>
    /// Lighting source type enum
    /// </summary>
    public enum LightType
    {
        /// <summary>
        /// Off is value zero, so a default LightType means lighting is off.
        /// </summary>
        Off,
        Point,
        Bar,
        Plane
    }

    /// <summary>
    /// Lighting parameters
    /// </summary>
    public enum ParamType
    {
        ShadowColor,
        Position, 
        Rotation,
        Appearance,
        Flare,
        LightColor,
        FlareColor, 
        Curve,
        None
    }
}
