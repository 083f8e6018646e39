/*
 * Subscription flag values; kCpl2SubscribeAppend is 3, which equals Immediate | Replace.
 */
using CsLib.CsInterface;

namespace CplClient
{
    public enum E_SubscribeFlags
    {
        kCpl2SubscribeImmediate = 0x01,
        kCpl2SubscribeReplace = 0x02,
        kCpl2SubscribeAppend = 0x03,
        kCpl2SubscribeUpdate = 0x04
    }
}
