/*
 * Copy and swap actions: undo is 0, copy is 1, swap is 2.
 */
namespace CplClient
{
    public enum E_CopySwapAction
    {
        kCopySwapUndo,
        kCopySwapCopy,
        kCopySwapSwap
    };
}
