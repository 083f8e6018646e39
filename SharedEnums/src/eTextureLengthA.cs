/*
 * Six lengths take 0 to 5, and each value is one below the number its name spells.
 */
namespace SharedEnums {
    public enum eTextureLengthA : int {
        kLAOne = 0,
        kLATwo,
        kLAThree,
        kLAFour,
        kLAFive,
        kLASix,
    }
}
