namespace K_FrameInstaller.WindowConfig
{
    /// <summary>
    /// The display and scan options that the config window changes on the main window.
    /// </summary>
    public interface IWindowConfig
    {
        SystemViewModes SystemViewMode { get; set; }
        ScanIntervalMode CurrentScanIntervalMode { get; set; }
        int DisplayFontSize { get; set; }
        bool ShowLinuxDevicesOnly { get; set; }
        bool ShowDeviceDescription { get; set; }
    }
}
