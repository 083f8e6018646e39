namespace MMS_Master.Pages.eDPM.EDPM.Borderline
{
    ///<summary>
    /// EDPM Border parameter type enum.
    ///</summary>
    public enum E_ParamType
    {
        Curve,
        Shadow,
        ShadowColor,
        CropSoftness,
        CropEdge,
        Glow,
        GlowColor,
        None
    }

    ///<summary>
    /// EDPM crop type enum.
    ///</summary>
    public enum E_CropType
    {
        /// <summary>
        /// No member is 0, so default(E_CropType) and zeroed fields match neither FollowImage (1)
        /// nor Separate (2).
        /// </summary>
        FollowImage = 1,
        Separate

    }

    ///<summary>
    /// EDPM glow type enum.
    ///</summary>
    public enum E_GlowType
    {
        Off,
        Glow,   // Aka "semi-outline" or "external"
        GlowOnly,
        Outline  // Aka "internal"
    }


}

namespace MMS_Master.Pages.eDPM.EDPM.Border
{
    ///<summary>
    /// EDPM Border parameter type enum.
    ///</summary>
    public enum ParamType
    {
        /// <summary>
        /// This is distinct from ParamType in the Defocus namespace. Code that imports both must
        /// qualify the name.
        /// </summary>
        Curve,
        BorderColor,
        Width,
        Softness,
        Opacity,
        None
    }

    /// <summary>
    /// border mode enum
    /// </summary>
    public enum BorderMode
    {
        Off,
        Square,
        Round
    }

}
