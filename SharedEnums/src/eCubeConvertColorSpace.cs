/*
 * Color space codes 2001 and 2002, each with a PARAM_ alias of equal value.
 */
namespace SharedEnums
{
    public enum eCubeConvertColorSpace
    {
        kCol709 = 2001,
        kCol2020 = 2002,
        PARAM_COLOR_SPACE_REC2020 = kCol2020,
        PARAM_COLOR_SPACE_REC709 = kCol709,
    }
}
