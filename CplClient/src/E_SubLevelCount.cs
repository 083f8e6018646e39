/*
 * Count constants; members may share a value, for example kPBusCount and kSetdefcount are both 8.
 */
namespace CplClient
{
    public enum E_SubLevelCount
    {
        kBkgdCount = 2,
        kDPMCount = 2,
        kMECount = 5,
        kMEPartitionCount = kMECount,
        kSSCount = 6,
        kPBusCount = 8,
        kSetdefcount = 8,
        kGPICount = 16,
        kMatchdefcount = 16,
        kExtDevCount = 32,
        kAuxCount = 96
    }
}
