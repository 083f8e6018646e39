using System;

namespace MMS_Master.Pages.eDPM.EDPM.Kurl
{
    /// <summary>
    /// Kurl Mode enum
    /// </summary>
    public enum E_Feature
    {
        Pattern,
        CycleLimit, 
        CycleOnly,
        PhaseLock,
        Mode
    }

    /// <summary>
    /// Kurl Mode enum
    /// </summary>
    public enum E_KurlMode
    {
        /// <summary>
        /// Off is value zero, so a default E_KurlMode means the kurl is off.
        /// </summary>
        Off,
        PageTurn,
        PosSize,
        Ripple,
        Slits, 
        Sphere,
        None //For Page Message
    }

    /// <summary>
    /// Modulation Mode enum
    /// </summary>
    public enum E_ModMode
    {
        /// <summary>
        /// ModOff is value zero, so a default modulation mode has no modulation.
        /// </summary>
        ModOff, 
        PositionMod,
        SizeMod,
        None  //For mode messages
    }

    /// <summary>
    /// Page roll model mode enum
    /// </summary>
    public enum E_PageRollMode
    {
        HorizSplit,
        VerticalSplit,
        BackIsMatte,
        ShowType, 
        PageType,
        FoldType
    }

    /// <summary>
    /// Page slider mode enum
    /// </summary>
    public enum E_SlideMode
    {
        Both,
        Front, 
        Back
    }

    /// <summary>
    /// Pattern enum
    /// </summary>
    public enum E_Pattern
    {
        /// <summary>
        /// Values are implicit, so inserting or reordering a pattern renumbers every member after
        /// it.
        /// </summary>
        Sine,
        Triangle,
        Square,
        Ramp,
        Circle,
        Random, 
        Pulse,
        Trapezoid
    }

    /// <summary>
    /// Kurl parameters
    /// </summary>
    public enum E_ParamType
    {
        ModeCenter,
        ModHori, 
        ModVer,
        RippleMod,
        RipplePos,
        SlitMod, 
        SlitControl,
        SphereSize,
        SpherePos,
        Axis,
        BackColor, 
        PageFold,
        Curve,
        /// <summary>
        /// None follows every adjustable parameter, so its value never matches one of them.
        /// </summary>
        None
    }
}
