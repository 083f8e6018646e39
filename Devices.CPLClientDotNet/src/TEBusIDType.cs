/*
 * Bus 1 is 0, bus 2 is 1, and all is 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum TEBusIDType
    {
        kTEBus1 = 0,
        kTEBus2 = 1,
        kTEBusAll = 2
    }
}
