/*
 * Carries the software application date as a string message under kSoftwareApplicationDate,
 * created empty, from text, or from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class SoftwareDate : StringMessage
    {
        public const EKey Key = EKey.kSoftwareApplicationDate;

        public SoftwareDate() : base(EKey.kSoftwareApplicationDate)
        { }

        public SoftwareDate(string version) : base(EKey.kSoftwareApplicationDate, version)
        { }

        public SoftwareDate(IEnumerable<byte> data) : base(EKey.kSoftwareApplicationDate, data)
        { }
    }
}
