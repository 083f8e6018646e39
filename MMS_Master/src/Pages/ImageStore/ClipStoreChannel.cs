/*
 * Clip store channels CS1 to CS4, pinned to the values 29 through 32.
 */
namespace MMS_Master.Pages.ImageStore
{
    public enum ClipStoreChannel
    {
        CS1 = 29,
        CS2 = 30,
        CS3 = 31,
        CS4 = 32
    }
}
