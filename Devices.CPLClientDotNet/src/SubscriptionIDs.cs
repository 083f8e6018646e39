/*
 * Numbers subscription states, protocol types, subscribe options and protocol attributes.
 * E_SubscribeFlags starts at 1 with sequential values rather than single bits, so Immediate (1) OR
 * Replace (2) gives 3, the value of Append.
 */
namespace Devices.CPLClientDotNet
{
    public enum E_State
    {
        kStable,
        kVolatile
    }

    public enum E_ProtocolType
    {
        kProtocolProfile,
        kProtocolKrystal,
        kProtocolEditor,
        kProtocolTally,
        kProtocolRemoteAuxCtrl,
        kProtocolPBus2,
        kProtocolBVW,
        kProtocolAll
    }

    public enum E_SubscribeFlags
    {
        kCpl2SubscribeImmediate = 1,
        kCpl2SubscribeReplace,
        kCpl2SubscribeAppend,
        kCpl2SubscribeUpdate
    }

    public enum E_ProtocolAttrb
    {
        None,
        VarNames,
        FixedNames
    }
}
