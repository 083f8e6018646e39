/*
 * Connection kinds numbered 0 to 5; CONN_TCPIP and e_CONN_TCP both equal kConnTcp, 2.
 */
namespace SharedEnums
{
    public enum eConnType
    {
        kConnInvalid,
        kConnRdp,
        kConnTcp,
        CONN_UDPIP,
        e_CONN_SINGLE,
        kDummyConnection,
        CONN_TCPIP = kConnTcp,
        e_CONN_TCP = kConnTcp,
    }
}
