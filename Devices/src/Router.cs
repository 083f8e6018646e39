/*
 * Device wrapper whose only value, Connected, is read from the ROUTER_33_ENABLE entry of its
 * State.
 */
using SharedEnums;

namespace Devices
{
public class Router :
    Devices.CplParameters.DeviceBase
{
    public Router(string Name, E_DID DID) : base(Name, DID)
    {

    }
    public IProperty Connected
    {
        get { return State[E_PID.ROUTER_33_ENABLE]; }
    }
}
}
