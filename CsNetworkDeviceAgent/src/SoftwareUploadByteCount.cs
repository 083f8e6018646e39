/*
 * Carries the number of bytes in a software upload as a 32-bit unsigned message under
 * kSoftwareUpdateLoadByteCount, created empty, from a count, or from the bytes of a received
 * message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class SoftwareUploadByteCount : UIntMessage
    {
        public const EKey Key = EKey.kSoftwareUpdateLoadByteCount;

        public SoftwareUploadByteCount() : base(EKey.kSoftwareUpdateLoadByteCount)
        { }

        public SoftwareUploadByteCount(uint value) :
            base(EKey.kSoftwareUpdateLoadByteCount, value)
        { }

        public SoftwareUploadByteCount( IEnumerable<byte> data) :
            base(EKey.kSoftwareUpdateLoadByteCount, data)
        { }
    }
}
