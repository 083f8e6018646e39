/*
 * Six signal types run from 0 to 5. kSgTypeCount is 6 and kSgTypeUnknown shares it, so unknown
 * falls outside the valid range.
 */
namespace SharedEnums {
    public enum eSignalType : int {
    kSgTypeFirst = 0,

    kSgTypeFill = kSgTypeFirst,
    kSgTypeCut,
    kSgTypeAudio,
    kSgTypeAnc,

    kSgTypeProxyFill,
    kSgTypeProxyCut,

    kSgTypeCount,
    kSgTypeUnknown = kSgTypeCount
    }
}
