namespace MMS_Master.Pages
{
    /// <summary>
    /// Mode of the colour corrector, as the frame reports it (the order of SharedEnums.eColorCorrectorMode).
    /// </summary>
    public enum E_ColorCorrectorMode
    {
        kGainLiftMode = 0,
        kBlackWhiteMode = 1
    }
}
