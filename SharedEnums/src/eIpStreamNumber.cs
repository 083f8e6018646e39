/*
 * Two stream numbers, 0 and 1, each reachable by three names.
 */
namespace SharedEnums
{
    public enum eIpStreamNumber
    {
        kIpStreamType_1,
        kIpStreamType_2,
        kPRIMARY = kIpStreamType_1,
        kSECONDARY = kIpStreamType_2,
        STREAM1 = kIpStreamType_1,
        STREAM2 = kIpStreamType_2,
    }
}
