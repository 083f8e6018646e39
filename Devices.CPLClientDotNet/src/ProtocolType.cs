/*
 * Protocol kinds are numbered 0 to 6, and kProtocolAll follows as 7.
 */
namespace Devices.CPLClientDotNet
{
    public enum ProtocolType
    {
        kProtocolProfile = 0,
        kProtocolKrystal,
        kProtocolEditor,
        kProtocolTally,
        kProtocolRemoteAuxCtrl,
        kProtocolPBus2,
        kProtocolBVW,
        kProtocolAll
    }
}
