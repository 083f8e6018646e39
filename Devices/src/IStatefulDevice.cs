/*
 * Exposes a device's current CplParameters.DeviceState; IKeyer inherits this single read-only
 * member.
 */
namespace Devices
{
    public interface IStatefulDevice
    {
        CplParameters.DeviceState State { get; }
    }
}
