/*
 * Bus linking results: 0 is no error, and the errors run from 1 to 3, bounded by Min and Max.
 */
namespace CplClient
{
    public enum E_BusLinkingError
    {
        kBusLinkingNoError = 0,
        kBusLinkingErrorMin = kBusLinkingNoError,
        kBusLinkingBusHasMaster = 1,
        kBusLinkingBusControllingSelf = 2,
        kBusLinkingRecursive = 3,
        kBusLinkingErrorMax = kBusLinkingRecursive
    };
}
