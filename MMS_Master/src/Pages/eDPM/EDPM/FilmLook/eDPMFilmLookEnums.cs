namespace MMS_Master.Pages.eDPM.EDPM.FilmLook
{
    /// <summary>
    /// Film look enum for interlace key button
    /// </summary>
    public enum E_InterKey
    {
        Video,
        Key
    }

    /// <summary>
    /// Film look enum for interlace frame button
    /// </summary>
    public enum E_FeatureType
    {
        Adapter,
        Frame,
        Field,
        None  //For Reset Messages
    }

    /// <summary>
    /// Film look parameter groups; None marks no group and comes after the adjustable ones.
    /// </summary>
    public enum E_ParamType
    {
        ThresHold,
        Strobe,
        Curve,   
        None,
    }
}
