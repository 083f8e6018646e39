namespace MMS_Master.Pages.eDPM.EDPM.OuputRecursive
{
    /// <summary>
    /// Recursive type enum
    /// </summary>
    public enum RecursiveMode
    {
        /// <summary>
        /// Off is value zero, so a default RecursiveMode is off. None is last here.
        /// </summary>
        Off,
        MotionDecay,
        Freeze, 
        Montage,
        Trails, 
        None    //Used for mode messages
    }

    /// <summary>
    /// Recursive parameter enum
    /// </summary>
    public enum ParamType
    {
        Wind,
        Appearance,
        Curve,
        MatteColor,
        None    //For mode messages
    }

    /// <summary>
    /// Recursive matte type enum
    /// </summary>
    public enum MatteType
    {
        /// <summary>
        /// Here None is value zero, unlike RecursiveMode and ParamType, where None is last.
        /// </summary>
        None,
        Matte,
        Rainbow
    }

    /// <summary>
    /// Strobe type enum
    /// </summary>
    public enum StrobeType
    {
        /// <summary>
        /// None is value zero, so a default StrobeType means no strobing.
        /// </summary>
        None,
        Time,
        keyFrame
    }

    /// <summary>
    /// Strobe mode enum
    /// </summary>
    public enum StrobeMode
    {
        Over,
        Under,
        Erase
    }

    /// <summary>
    /// Frame reset type enum
    /// </summary>
    public enum FrType
    {
        /// <summary>
        /// Values are implicit from zero, so reordering members changes their numbers.
        /// </summary>
        Loop,
        FrameReset,
        ForceStrobe,
        ShowPicOn,
    }

    /// <summary>
    /// Recursive profile enum
    /// </summary>
    public enum Profile
    {
        Rain,
        Wind,
        Smoke,
        Fire,
        Paint,
        Erase
    }
    
}
