namespace Devices
{
    /// <summary>
    /// Type code of an external device as ExternalDevice hands it to ExternalDeviceInfo. Every
    /// device the frame builds is a VTR (code 5, the default of both); NONE subscribes no lists.
    /// </summary>
    public enum ED_DeviceType
    {
        NONE = 0,
        VTR = 5
    }
}
