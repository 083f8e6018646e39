/*
 * Pools one DeviceState per device id, which Create builds for a key.
 */
using CsLib;
using SharedEnums;
using SwitcherMenuShared.DataStructures;


namespace Devices.CplParameters
{
    public class DeviceStateFactory : FlyweightPool<E_DID, DeviceState>
    {
        protected override DeviceState Create(E_DID key)
        {
            return new DeviceState(key);
        }
    }
}
