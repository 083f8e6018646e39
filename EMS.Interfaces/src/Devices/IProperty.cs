/*
 * Describes one device parameter: an untyped, settable value keyed by read-only PID and DID, with
 * a name, a set type, a flag-based reset and a type-based default.
 */
using SharedEnums;

namespace EMS.Interfaces.Devices
{
    public interface IProperty
    {
        object Property { get; set; }
        E_PID PID { get; }
        E_DID DID { get; }
        string Name { get; }
        E_Cpl2SetType SetType { get; set; }

        void Reset(E_SubscribeFlags flag);

        void SetDefaultProperty(System.Type type);
    }
}
