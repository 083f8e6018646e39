using System;

namespace MMS_Master.Pages.iDPM.Kurl
{
    /// <summary>
    /// Kurl Mode enum
    /// </summary>
    public enum FrFeature
    {
        /// <summary>Adjusts the shape of the kurl transition</summary>
        Pattern,
        /// <summary>Locks number of passes if kurl</summary>
        CycleLimit,
        /// <summary>Fr and fg final images remain the same</summary> 
        CycleOnly,
        /// <summary>Locks the transition phase</summary>
        PhaseLock, 
        /// <summary>Mode for current transform type</summary>
        Mode 
    }

    /// <summary>
    /// Kurl Mode enum
    /// </summary>
    public enum KurlMode
    {
        /// <summary>Kurl off</summary>
        Off,
        /// <summary>Traditional page turn</summary>
        PageTurn, 
        /// <summary>Live position/size modulation</summary>
        PosSize,
        /// <summary>Ripple</summary>
        Ripple,
        /// <summary>Traditional slits</summary>
        Slits,
        /// <summary>A coming toward you effect</summary>
        Sphere, 
        /// <summary>Used for page messages; not on ipanel. Ignore for animation</summary>
        None
    }

    /// <summary>
    /// Modulation Mode enum
    /// </summary>
    public enum ModMode
    {
        /// <summary>Turns off pos/size modulation</summary>
        ModOff,
        /// <summary>Modulates position</summary>
        PositionMod,
        /// <summary>Modulates size</summary>
        SizeMod
    }

    /// <summary>
    /// Page roll model mode enum
    /// </summary>
    public enum PageRollMode
    {
        /// <summary>Page turn ripped horizontally</summary>
        HorizSplit,
        /// <summary>Page turn ripped vertically</summary>
        VerticalSplit,
        /// <summary>Back of page is matte</summary>
        BackIsMatte,
        /// <summary>Page turn effect selected when transitioning between B/G and Key</summary>
        ShowType, 
        /// <summary>Type of page turn</summary>
        PageType,
        /// <summary>Folding type</summary>
        FoldType
    }

    /// <summary>
    /// Page slider mode enum
    /// </summary>
    public enum SlideMode
    {
        /// <summary>Both sides have no effect</summary>
        Both,
        /// <summary>Front has no effect</summary>
        Front, 
        /// <summary>Back has no effect</summary>
        Back
    }

    /// <summary>
    /// Pattern enum
    /// </summary>
    public enum KurlPattern
    {
        /// <summary>Sine pattern</summary>
        Sine,
        /// <summary>Triangle pattern</summary>
        Triangle,
        /// <summary>Square pattern</summary>
        Square,
        /// <summary>Ramp pattern</summary>
        Ramp,
        /// <summary>Circle pattern</summary>
        Circle,
        /// <summary>Random pattern</summary>
        Random, 
        /// <summary>Pulse pattern</summary>
        Pulse,
        /// <summary>Trapezoid pattern</summary>
        Trapezoid
    }

    /// <summary>
    /// Kurl parameters
    /// </summary>
    public enum ParamType
    {
        /// <summary>Mode center</summary>
        ModeCenter,
        /// <summary>Horizontal position modulation amount</summary>
        ModHori, 
        /// <summary>Vertical position modulation amount</summary>
        ModVer,
        /// <summary>Ripple modulation amount</summary>
        RippleMod,
        /// <summary>Ripple position modulation amount</summary>
        RipplePos,
        /// <summary>Slits modulation amount</summary>
        SlitMod, 
        /// <summary>Slits control</summary>
        SlitControl,
        /// <summary>Sphere size modulation amount</summary>
        SphereSize,
        /// <summary>Sphere position modulation amount</summary>
        SpherePos,
        /// <summary>Axis of page turn</summary>
        Axis,
        /// <summary>Page roll back color</summary>
        BackColor, 
        /// <summary>Fold for page turn</summary>
        PageFold,
        /// <summary>Curve time</summary>
        Curve,
        /// <summary>Used for messages during reset; ignore for animation</summary>
        None
    }
}
