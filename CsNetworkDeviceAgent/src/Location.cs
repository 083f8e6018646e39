/*
 * Carries the device location as a string message under kDeviceLocation, created empty, from text,
 * or from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class Location : StringMessage
    {
        public const EKey Key = EKey.kDeviceLocation;

        public Location() : base(EKey.kDeviceLocation)
        { }

        public Location(string version) : base(EKey.kDeviceLocation, version)
        { }

        public Location(IEnumerable<byte> data) : base(EKey.kDeviceLocation, data)
        { }
    }
}
