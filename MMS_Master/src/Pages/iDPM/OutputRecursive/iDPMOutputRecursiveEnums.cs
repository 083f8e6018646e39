namespace MMS_Master.Pages.iDPM.OutputRecursive
{
    /// <summary>
    /// Recursive type enum
    /// </summary>
    public enum RecursiveMode
    {
        /// <summary>Recursive off</summary>
        Off,
        /// <summary>Slow decay of motion</summary>
        MotionDecay,
        /// <summary>Frozen</summary>
        Freeze, 
        /// <summary>Stylish matte with motion using a live key</summary>
        Montage,
        /// <summary>Arteistic effect of motion using a live source</summary>
        Trails, 
        /// <summary>Used for mode messages, ignore for animation</summary>
        None    
    }

    /// <summary>
    /// Recursive parameter enum
    /// </summary>
    public enum ParamType
    {
        /// <summary>Adjust the amount of trail</summary>
        Wind,
        /// <summary>Adjust appearance</summary>
        Appearance,
        /// <summary>Animation's CurveTime param</summary>
        Curve, 
        /// <summary>Adjusts color of background</summary>
        MatteColor,
        /// <summary>Used for messages during reset; ignore for animation</summary>
        None    
    }

    /// <summary>
    /// Recursive matte type enum
    /// </summary>
    public enum MatteType
    {
        /// <summary>No matte used</summary>
        None,
        /// <summary>Color background used</summary>
        Matte,
        /// <summary>Rainbow background used</summary>
        Rainbow
    }

    /// <summary>
    /// Strobe type enum
    /// </summary>
    public enum StrobeType
    {
        /// <summary>No strobing</summary>
        None,
        /// <summary>Strobe effect with a time sets the appropriate brightness of the frames</summary>
        Time,
        /// <summary>Strobe effect that matches frame rate to source</summary>
        keyFrame
    }

    /// <summary>
    /// Strobe mode enum
    /// </summary>
    public enum StrobeMode
    {
        /// <summary>Strobe effect over</summary>
        Over,
        /// <summary>Strobe effect under</summary>
        Under,
        /// <summary>Strobe effect erase</summary>
        Erase
    }

    /// <summary>
    /// Frame reset type enum
    /// </summary>
    public enum FrType
    {
        /// <summary>Looping behavior</summary>
        Loop,
        /// <summary>Resets cycle to frame 1</summary>
        FrameReset,
        /// <summary>Light behavior </summary>
        ForceStrobe,
        /// <summary>Light behavior </summary>
        ShowPicOn,
    }

    /// <summary>
    /// Recursive profile enum
    /// </summary>
    public enum Profile
    {
        /// <summary>Slow motion with motion decay on</summary>
        Rain,
        /// <summary>Frame reset on/ strobe</summary>
        Wind,
        /// <summary>Soft edges, off to on</summary>
        Smoke,
        /// <summary>Hard edges, off to on</summary>
        Fire,
        /// <summary>Strong trails toward edge no fade</summary>
        Paint,
        /// <summary>Freeze artifact</summary>
        Erase
    }

}
