/*
 * Stop bit choice: k1StopBit is 0, k1nHalfStopBit 1, k2StopBits 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum StopBits
    {
        k1StopBit = 0,
        k1nHalfStopBit,
        k2StopBits
    }
}
