/*
 * Eleven members are numbered 0 to 10 by position. First is kLocate3DDeleg at 0 and Last is
 * kFinalSizeLocateDeleg at 10, so a member appended after it falls outside the range.
 */
namespace SharedEnums {
    public enum eTEParamDeleg : int {
        kLocate3DDeleg = 0,
        kSizeLocateDeleg,
        kRotateDeleg,
        kLocateAxisDeleg,
        kAspectDeleg,
        kSpinDeleg,
        kSkewDeleg,
        kPerspectiveDeleg,
        kCornerPinDeleg,
        kPostTransformDeleg,
        kFinalSizeLocateDeleg,

        kTEParamDelegFirst = kLocate3DDeleg,
        kTEParamDelegLast = kFinalSizeLocateDeleg
    }
}
