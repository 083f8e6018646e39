/*
 * Generator copy choices: CopyGen, NeverCopyGen, CopyOneC and CopyBothC.
 */
namespace MMS_Master.Pages.CopySwap
{
    public enum CopyGeneratorOption
    {
        CopyGen,
        NeverCopyGen,
        CopyOneC,
        CopyBothC
    }
}
