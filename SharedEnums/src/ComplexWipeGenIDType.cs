/*
 * Numbers two complex wipe generators 0 and 1, with kComplexWipeGenAll taking the next value, 2.
 */
namespace SharedEnums
{
    public enum ComplexWipeGenIDType
    {
        #region kComplexWipeGen1
        kComplexWipeGen1 = 0x0,
        #endregion
        #region kComplexWipeGen2
        kComplexWipeGen2 = 0x1,
        #endregion
        #region kComplexWipeGenAll
        kComplexWipeGenAll = 0x2,
        #endregion
    }
}
