/*
 * Numbers six user transitions 0 to 5, kUserTransN holding N - 1, with 6 for all.
 */
namespace Devices.CPLClientDotNet
{
    public enum eUserTransID
    {
        kUserTrans1 = 0,
        kUserTrans2 = 1,
        kUserTrans3 = 2,
        kUserTrans4 = 3,
        kUserTrans5 = 4,
        kUserTrans6 = 5,
        kUserTransAll = 6
    }
}
