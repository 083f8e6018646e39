/*
 * Carries the hardware revision as a string message under kHardwareRevision, created empty, from
 * text, or from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class HardwareRevision : StringMessage
    {
        public const EKey Key = EKey.kHardwareRevision;

        public HardwareRevision() : base(EKey.kHardwareRevision)
        { }

        public HardwareRevision(string version) : base(EKey.kHardwareRevision, version)
        { }

        public HardwareRevision(IEnumerable<byte> data) : base(EKey.kHardwareRevision, data)
        { }
    }
}
