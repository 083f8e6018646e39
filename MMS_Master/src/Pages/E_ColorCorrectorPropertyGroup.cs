namespace Devices
{
    /// <summary>
    /// The colour component a colour-corrector control acts on (the menu names it in Devices).
    /// </summary>
    public enum E_ColorCorrectorPropertyGroup
    {
        kRed,
        kGreen,
        kBlue
    }
}
