/*
 * Carries the serial number as a string message under kSerialNumberData, created empty, from text,
 * or from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class SerialNumber : StringMessage
    {
        public const EKey Key = EKey.kSerialNumberData;

        public SerialNumber() : base(EKey.kSerialNumberData)
        { }

        public SerialNumber(string version) : base(EKey.kSerialNumberData, version)
        { }

        public SerialNumber(IEnumerable<byte> data) : base(EKey.kSerialNumberData, data)
        { }
    }
}
