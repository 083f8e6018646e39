namespace MMS_Master
{
    /// <summary>
    /// The control panel installed with the menu. The names are those GvRegistry.InstalledPanelType
    /// keeps, so a stored value parses to one of them.
    /// </summary>
    public enum E_PanelType
    {
        KayennePanel,
        Kayenne_V3Panel,
        TakoPanel,
        BririlorPanel,
        KSPPanel
    }
}
