/*
 * Picks primary (0) or secondary (1) CK, with kCKAll taking the next value, 2.
 */
namespace SharedEnums
{
    public enum CKPriSecType
    {
        #region kCKPrimary
        kCKPrimary = 0x0,
        #endregion
        #region kCKSecondary
        kCKSecondary = 0x1,
        #endregion
        #region kCKAll
        kCKAll = 0x2,
        #endregion
    }
}
