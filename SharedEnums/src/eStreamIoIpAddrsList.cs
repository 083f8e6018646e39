/*
 * The invalid entry takes 0, so list n has value n, from 1 to 5.
 */
namespace SharedEnums {
    public enum eStreamIoIpAddrsList : int {
        kStreamIoIpAddrs_Invalid,

        kStreamIoIpAddrsList1,
        kStreamIoIpAddrsList2,
        kStreamIoIpAddrsList3,
        kStreamIoIpAddrsList4,
        kStreamIoIpAddrsList5,
    }
}
