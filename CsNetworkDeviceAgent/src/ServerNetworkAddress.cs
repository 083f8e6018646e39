/*
 * Carries a server address as a 32-bit value message. It defines no key of its own, so each caller
 * supplies the key.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class ServerNetworkAddress : UIntMessage
    {
        public ServerNetworkAddress(EKey key, uint value) : base(key, value)
        { }

        public ServerNetworkAddress(EKey key, IEnumerable<byte> data) : base(key, data)
        { }
    }
}
