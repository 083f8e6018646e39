/*
 * Copy and swap progress states: idle, in progress, not valid and complete, valued 0 to 3.
 */
namespace CplClient
{
    public enum E_CopySwapStatus
    {
        kCopySwapIdle,
        kCopySwapInProgress,
        kCopySwapNotValid,
        kCopySwapComplete
    }
}
