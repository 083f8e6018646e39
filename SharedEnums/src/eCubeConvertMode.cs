/*
 * Conversion mode codes: SDR variants end in 1 (1001, 1011, 1021), kHLG, kSlog3 and kPQ take 1002
 * to 1004, and each PARAM_ name aliases one.
 */
namespace SharedEnums
{
    public enum eCubeConvertMode
    {
        kSdrDisplayLight = 1001,
        kSdrSceneLightSquareRoot = 1011,
        kSdrSceneLightStrict709 = 1021,
        kHLG = 1002,
        kSlog3 = 1003,
        kPQ = 1004,
        PARAM_CONVERT_MODE_HLG = kHLG,
        PARAM_CONVERT_MODE_S_Log3 = kSlog3,
        PARAM_CONVERT_MODE_SDR_DISPLAY = kSdrDisplayLight,
        PARAM_CONVERT_MODE_SDR_SQRT = kSdrSceneLightSquareRoot,
        PARAM_CONVERT_MODE_SDR_STRICT_709 = kSdrSceneLightStrict709,
        PARAM_CONVERT_MODE_SMPTE_st_2084 = kPQ,
    }
}
