namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Crossbar button counts of the panel preferences: each value is the number of buttons, so
    /// Convert.ToInt32 gives the count and the panel's button count property parses by number.
    /// The default crossbar (the 30-button one) has its own entry.
    /// </summary>
    public enum E_PanelPrefButtonCount
    {
        k15Button = 15,
        k20Button = 20,
        k25Button = 25,
        CrossbarDefault = 30
    }
}
