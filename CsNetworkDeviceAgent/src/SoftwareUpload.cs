/*
 * Builds the software update load message under kSoftwareUpdateLoadRequest. As a ResponseMessage,
 * it can start empty, wrap a set of child messages such as the file name and byte count, or be
 * parsed from received bytes.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class SoftwareUpload : ResponseMessage
    {
        public const EKey Key = EKey.kSoftwareUpdateLoadRequest;

        public SoftwareUpload() :
            base(EKey.kSoftwareUpdateLoadRequest)
        { }

        public SoftwareUpload( IEnumerable<Message> messages) :
            base(EKey.kSoftwareUpdateLoadRequest, messages)
        { }

        public SoftwareUpload( IEnumerable<byte> data) :
            base(EKey.kSoftwareUpdateLoadRequest, data)
        { }
    }
}
