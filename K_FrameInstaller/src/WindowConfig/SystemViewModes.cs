namespace K_FrameInstaller.WindowConfig
{
    /// <summary>
    /// How the system view shows the devices; the value is the index in the config window's list
    /// and in DEFAULT_SYSTEM_VIEW_MODE_INDEX.
    /// </summary>
    public enum SystemViewModes
    {
        TreeViewMode,
        TouchViewMode
    }
}
