/*
 * Numbers three tally kinds 0 to 2, with 3 for all and -1 for none.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyType
    {
        kTallyMin = 0,
        kTallyLookAhead = kTallyMin,
        kTallyOutput,
        kTallyBusSelection,
        kTallyMax = kTallyBusSelection,
        kTallyAll = 3,
        kTallyNone = -1
    }
}
