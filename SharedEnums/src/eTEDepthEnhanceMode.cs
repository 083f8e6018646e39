/*
 * Off at 0 and two perspective modes at 1 and 2, which First and Last bound, with off as the
 * default.
 */
namespace SharedEnums
{
    public enum eTEDepthEnhanceMode : int {
        kDepthEnhanceOff = 0,
        kPerspectiveFade = 1,
        kPerspectiveDim = 2,

        kDepthEnhanceFirst = kDepthEnhanceOff,         // Required for Translator to function
        kDepthEnhanceLast = kPerspectiveDim,
        kDepthEnhanceDefault = kDepthEnhanceOff
    }
}
