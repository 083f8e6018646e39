namespace K_FrameInstaller.SystemView
{
    /// <summary>
    /// A device or a group of devices that the system view shows and the user can select.
    /// </summary>
    public interface ISystemDevice
    {
        bool IsSelected { get; set; }
    }
}
