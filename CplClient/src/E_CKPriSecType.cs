/*
 * Selects the primary CK at 0, the secondary at 1, or both at 2.
 */
namespace CplClient
{
    public enum E_CKPriSecType
    {
        CKPrimary,
        CKSecondary,
        CKAll
    }
}
