/*
 * Carries a subsystem table position as a 32-bit unsigned message under kSubsystemIndex, created
 * empty, from a number, or from the bytes of a received message.
 */
using System.Collections.Generic;

namespace CsNetworkDeviceAgent
{
    public class SubsystemIndex : UIntMessage
    {
        public const EKey Key = EKey.kSubsystemIndex;

        public SubsystemIndex() : base(EKey.kSubsystemIndex)
        { }

        public SubsystemIndex(uint index) :
            base(EKey.kSubsystemIndex, index)
        { }

        public SubsystemIndex( IEnumerable<byte> data) :
            base(EKey.kSubsystemIndex, data)
        { }
    }
}
