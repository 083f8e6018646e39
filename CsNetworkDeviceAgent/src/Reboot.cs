/*
 * Carries the reboot-when-complete flag as a one-byte message under kRebootWhenComplete, created
 * empty, from a byte value, or from received bytes.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class Reboot : ByteMessage
    {
        public const EKey Key = EKey.kRebootWhenComplete;

        public Reboot() : base(EKey.kRebootWhenComplete)
        { }
        public Reboot(byte value) : base(EKey.kRebootWhenComplete, value)
        { }

        public Reboot( IEnumerable<byte> data) :
            base(EKey.kRebootWhenComplete, data)
        { }
    }
}
