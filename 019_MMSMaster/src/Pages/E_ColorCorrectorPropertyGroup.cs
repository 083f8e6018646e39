namespace MMS_Master.Pages
{
    /// <summary>
    /// The colour component a colour-corrector control acts on.
    /// </summary>
    public enum E_ColorCorrectorPropertyGroup
    {
        kRed,
        kGreen,
        kBlue
    }
}
