/*
 * Carries the part number as a string message under kPartNumberData, created empty, from text, or
 * from the bytes of a received message.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace CsNetworkDeviceAgent
{
    public class PartNumber : StringMessage
    {
        public const EKey Key = EKey.kPartNumberData;

        public PartNumber() : base(EKey.kPartNumberData)
        { }

        public PartNumber(string version) : base(EKey.kPartNumberData, version)
        { }

        public PartNumber(IEnumerable<byte> data) : base(EKey.kPartNumberData, data)
        { }
    }
}
