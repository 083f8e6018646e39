/*
 * Represents the software update status response as a response message under
 * kSoftwareUpdateStatusResponse, created empty or parsed from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class SoftwareUpdateStatusResponse : ResponseMessage
    {
        public const EKey Key = EKey.kSoftwareUpdateStatusResponse;

        public SoftwareUpdateStatusResponse() :
            base(EKey.kSoftwareUpdateStatusResponse)
        { }

        public SoftwareUpdateStatusResponse(IEnumerable<byte> data) : 
            base(EKey.kSoftwareUpdateStatusResponse, data)
        { }
    }
}
