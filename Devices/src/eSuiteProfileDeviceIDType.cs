using SharedEnums;

namespace Devices
{
    /// <summary>
    /// A device's id taken as the id of its suite profile: its values are device ids
    /// (Enum.ToObject), which CPLDeviceIdEncoder moves under kDIDSuiteProfileForDevice.
    /// kGpiOutput is the GPI output device type whose outputs carry a suite profile.
    /// </summary>
    public enum eSuiteProfileDeviceIDType : uint
    {
        kGpiOutput = (uint)eGpiOutputDeviceType.kGpiOutputLogical
    }
}
