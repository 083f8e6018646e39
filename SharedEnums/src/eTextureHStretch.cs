/*
 * Six stretch values are numbered by position, not by the number in the name, so kHSSix is 4 and
 * kHSEight is 5.
 */
namespace SharedEnums {
    public enum eTextureHStretch : int {
        kHSOne = 0,
        kHSTwo,
        kHSThree,
        kHSFour,
        kHSSix,
        kHSEight,
    }
}
