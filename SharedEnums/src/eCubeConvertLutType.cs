/// <summary>
/// LUT data formats
/// 1 = CSP physical format
/// 3 = Simple logical triplet format
/// </summary>
namespace SharedEnums
{
    /// <summary>
    /// Values match the format numbers in the file summary, and 2 is unused.
    /// </summary>
    public enum eCubeConvertLutType
    {
        kType1 = 1,
        kType3 = 3,
        CUBE_LUT_TYPE_I = kType1,
        CUBE_LUT_TYPE_III = kType3,
    }
}
