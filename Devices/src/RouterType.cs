/*
 * Device wrapper exposing only the ROUTER_33_IP_ADDRESS entry of its State as IPAddress.
 */
using SharedEnums;

namespace Devices
{
public class RouterType :
    Devices.CplParameters.DeviceBase
{
    public RouterType(string Name, E_DID DID) : base(Name, DID)
    {

    }
    public IProperty IPAddress
    {
        get { return State[E_PID.ROUTER_33_IP_ADDRESS]; }
    }
}
}
