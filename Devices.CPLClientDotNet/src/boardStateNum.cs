/*
 * Board states run from not inserted (0) to out of service (5).
 */
namespace Devices.CPLClientDotNet
{
    public enum boardStateNum
    {
        kBoardStateNumMin = 0,
        kBoardStateNotInserted = kBoardStateNumMin,
        kBoardStateOpen,
        kBoardStateExtOpen,
        kBoardStateOperational,
        kBoardStateFailure,
        kBoardStateOutOfService,
        kBoardStateNumMax = kBoardStateOutOfService,
        /// <summary>
        /// kNumBoardStateNum follows Max as 6, the count of states; unknown is -1, outside that
        /// range.
        /// </summary>
        kNumBoardStateNum,
        kBoardStateNumUnknown = -1,
    }
}
