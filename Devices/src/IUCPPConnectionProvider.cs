/*
 * Gives callers the UCPPConnectionDotNet an object holds, through a read-only property.
 */
using Devices.UcppDotNet;

namespace Devices
{
    public interface IUCPPConnectionProvider
    {
        UCPPConnectionDotNet Connection { get; }

    }
}
