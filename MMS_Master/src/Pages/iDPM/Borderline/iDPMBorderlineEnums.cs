namespace MMS_Master.Pages.iDPM.Borderline
{
    /// <summary>
    /// The borderline mode; to be to the pip
    /// </summary>
    public enum GlowType
    {
        /// <summary>Border is off</summary>
        Off,
        /// <summary>Borderline glow</summary>
        Glow,
        /// <summary>Self generating outline and glow</summary>
        GlowOnly,
        /// <summary>Self generating outline</summary>
        Outline
    }

    /// <summary>
    /// Type of crop
    /// </summary>
    public enum CropType
    {
        /// <summary>Crop equal to the border wipe</summary>
        FollowImage = 1,
        /// <summary>Crop separate to outline effect</summary>
        Separate
    }

    /// <summary>
    /// The parameters for borderline
    /// </summary>
    public enum ParamType
    {
        /// <summary>Animations time parameter - curve</summary>
        Curve,
        /// <summary>Shadow effect</summary>
        Shadow,
        /// <summary>Color of shadow effect</summary>
        ShadowColor,
        /// <summary>Softness of crop</summary>
        CropSoftness,
        /// <summary>Diameter of crop edge</summary>
        CropEdge,
        /// <summary>Glow</summary>
        Glow,
        /// <summary>Color of glow</summary>
        GlowColor,
        /// <summary>Nothing</summary>
        None
    }
}
