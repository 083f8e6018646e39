namespace K_FrameInstaller.WindowConfig
{
    /// <summary>
    /// How often the network is scanned for devices; the value is the index in the config
    /// window's list and in RESCAN_INTERVAL_MODE.
    /// </summary>
    public enum ScanIntervalMode
    {
        Mode_Manual,
        Mode_5S,
        Mode_20S,
        Mode_60S
    }
}
