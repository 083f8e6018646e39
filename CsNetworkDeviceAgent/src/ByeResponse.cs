/*
 * Builds the bye response as a response message under kByeResponse that starts empty, wraps a set
 * of child messages, or is parsed from received bytes.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class ByeResponse : ResponseMessage
    {
        public const EKey Key = EKey.kByeResponse;

        public ByeResponse() : base(EKey.kByeResponse)
        { }

        public ByeResponse(IEnumerable<Message> messages) :
            base(EKey.kByeResponse, messages)
        { }

        public ByeResponse(IEnumerable<byte> data) :
            base(EKey.kByeResponse, data)
        { }
    }
}
