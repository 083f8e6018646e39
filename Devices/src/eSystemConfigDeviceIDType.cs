namespace Devices
{
    /// <summary>
    /// A device's id taken as the id of its system configuration: its values are device ids
    /// (Enum.ToObject), which CPLDeviceIdEncoder moves under kDIDSystemConfigForDevice.
    /// </summary>
    public enum eSystemConfigDeviceIDType : uint
    {
    }
}
