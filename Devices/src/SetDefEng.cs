/*
 * A SetDef that adds one more State entry, the engineering Override flag.
 */
using SharedEnums;

namespace Devices
{
public class SetDefEng : SetDef
{
    internal SetDefEng(string Name, E_DID DID) : base(Name, DID)
    {

    }
    public IProperty Override
    {
        get { return State[E_PID.FC_ENG_SET_OVERRIDE]; }
    }
}
}
