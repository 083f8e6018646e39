/*
 * Fill cut choices for a key store load; the numbers are fixed and not consecutive.
 */
namespace SharedEnums
{
    public enum E_KeyStoreLoadFillCut
    {
        kFS1 = 3,
        kFS2 = 6,
        kLive = 7
    };
}
