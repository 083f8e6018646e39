/*
 * Exposes a logical source's ID as an IProperty, along with its DID.
 */
using SharedEnums;

namespace Devices
{
    public interface ILogicalSource
    {
        IProperty ID { get; }
        E_DID DID { get; }
    }
}
