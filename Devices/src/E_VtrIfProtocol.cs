using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Values of ExternalDevice.VtrIfProtocol that take user-protocol commands: the two user
    /// protocols of the source machine protocol list.
    /// </summary>
    public enum E_VtrIfProtocol
    {
        VTR_IF_USER1 = (int)eSrcMachineProtocolType.kUserSerial,
        VTR_IF_USER2 = (int)eSrcMachineProtocolType.kUserEnet
    }
}
