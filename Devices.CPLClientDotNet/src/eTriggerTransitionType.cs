/*
 * Two trigger transition kinds: a cut is 0 and an auto transition is 1.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTriggerTransitionType
    {
        kTriggerCut = 0,
        kTriggerAutoTrans = 1
    }
}
