namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// States of effect activity across sources. kNoEffect is value zero, so a default state
    /// reports no effect.
    /// </summary>
    public enum iDPMState
    {
        //        None active (no effect available)
        kNoEffect,

        //        At least 1 effect active at source = recall modes
        kEffectOnSomeEfxOn,

        //        Active by effect at both source  = cancel mode
        kEffectOnAllEfxOn,

        //        eDPM buttons: effect on / off
        Enable,
        Disable,
    }

    /// <summary>
    /// Iris enums relative to the toggle containers index. The effect buttons on the site panel iDPM control
    /// </summary>
    public enum ButtonIndex
    {
        /// <summary>Border</summary>
        Border,
        /// <summary>Borderline</summary>
        Borderline,
        /// <summary>FilmLook</summary>
        FilmLook,
        /// <summary>Kurl</summary>
        Kurl,
        /// <summary>SplitMirror</summary>
        SplitMirror,
        /// <summary>Defocus</summary>
        Defocus,
        /// <summary>Lighting</summary>
        Lighting,
        /// <summary>OutputRecursive</summary>
        OutputRecursive,
        /// <summary>CornerPinning</summary>
        CornerPinning,
    }

}
