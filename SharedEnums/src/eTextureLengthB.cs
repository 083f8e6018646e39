/*
 * Four lengths take 0 to 3, and each value is one below the number in its name.
 */
namespace SharedEnums {
    public enum eTextureLengthB : int {
        kLBOne = 0,
        kLBTwo,
        kLBThree,
        kLBFour,
    }
}
