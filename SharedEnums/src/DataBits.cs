/*
 * Encodes 5, 6, 7 or 8 data bits as 0 to 3, so the bit count is the value plus 5.
 */
namespace SharedEnums
{
    public enum DataBits
    {
        #region k5DataBits
        k5DataBits = 0x0,
        #endregion
        #region k6DataBits
        k6DataBits = 0x1,
        #endregion
        #region k7DataBits
        k7DataBits = 0x2,
        #endregion
        #region k8DataBits
        k8DataBits = 0x3,
        #endregion
    }
}
