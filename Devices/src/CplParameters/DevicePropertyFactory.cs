/*
 * Pools DeviceProperty instances keyed by a PID and DID pair; Create builds one from the pair.
 * FindOrCreate and Contains wrap the pair in a Tuple, whose equality compares both items, so equal
 * pairs give one key.
 */
using SwitcherMenuShared.DataStructures;
using CsLib;
using SharedEnums;
namespace Devices.CplParameters
{
    public class DevicePropertyFactory : FlyweightPool<Tuple<E_PID, E_DID>, DeviceProperty>
    {
        protected override DeviceProperty Create(Tuple<E_PID, E_DID> key)
        {
            return new DeviceProperty(key.Item1, key.Item2);
        }

        public DeviceProperty FindOrCreate(E_PID pid, E_DID did)
        {
            return Find(new Tuple<E_PID, E_DID>(pid, did));
        }

        public bool Contains(E_PID pid, E_DID did)
        {
            return this.ContainsKey(new Tuple<E_PID, E_DID>(pid, did));
        }
    }
}
