/*
 * Protocol types are numbered 0 to 6, with kProtocolAll following at 7.
 */
namespace CplClient
{
    public enum E_ProtocolType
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
