/*
 * Bus copy or swap options; the nonzero values 1, 2 and 4 are single bits.
 */
namespace SharedEnums
{
    public enum BusCopySwapOptions
    {
        kBusNoAction = 0,
        kBusFarToNear = 1,
        kBusNearToFar = 2,
        kBusFarToFar = 4,
    }
}
