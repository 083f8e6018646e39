/*
 * Source and destination pairs for copying between keyers and wipes, numbered implicitly from
 * zero.
 */
namespace MMS_Master.Pages.CopySwap
{
    public enum KeyerCopyOption
    {
        KeyerToKeyer, //0
        WipeToWipe, //1
        KeyerToWipe,//2
        WipeToKeyer //3
    }
}
