/*
 * Carries the progress of an update as a single-byte message under kPercentageCompleteData,
 * created empty, from one byte value, or from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class PercentageComplete : ByteMessage
    {
        public const EKey Key = EKey.kPercentageCompleteData;

        public PercentageComplete() : base(EKey.kPercentageCompleteData)
        { }

        public PercentageComplete(byte value) : 
            base(EKey.kPercentageCompleteData, value)
        { }

        public PercentageComplete( IEnumerable<byte> data) : 
            base(EKey.kPercentageCompleteData, data)
        { }
    }
}
