namespace MMS_Master.Pages.iDPM.Defocus
{
    /// <summary>
    /// Defocus parameters
    /// </summary>
    public enum ParamType
    {
        /// <summary>Adjusts blur amount</summary>
        Defocus,
        /// <summary>Adjusts non-affected defocus amount</summary>
        NAMMatte, 
        /// <summary>Animation's time parameter</summary>
        Curve, 
        /// <summary>Used for messages during reset; ignore for animation</summary>
        None
    }

    /// <summary>
    /// Defocus Mode
    /// </summary>
    public enum DefocusMode
    {
        /// <summary>Deactivates defocus effect</summary>
        Off,
        /// <summary>Defocus determines diameter of blur</summary>
        Defocus,
        /// <summary>D-Plus determines diameter of blur and ignores edges</summary>
        DPlus, 
        /// <summary>D-Minus determines diameter of blur and always blurs</summary>
        DMinus
    }
}
