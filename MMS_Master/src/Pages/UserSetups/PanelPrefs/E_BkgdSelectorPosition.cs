namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Position of the panel's background transition selector, with the switcher's numbering
    /// (SharedEnums.eBkgdSelectorPosition): none -1, Bkgd 0, Mix 1, Key Prior 2.
    /// </summary>
    public enum E_BkgdSelectorPosition
    {
        None = -1,
        BkgdSelectorBkgd = 0,
        BkgdSelectorMix = 1,
        BkgdSelectorKeyPrior = 2
    }
}
