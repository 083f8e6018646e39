/*
 * Six sources take 0 to 5, and each value is one below the number in its name.
 */
namespace SharedEnums {
    public enum eTextureSource : int {
        kTSOne = 0,
        kTSTwo,
        kTSThree,
        kTSFour,
        kTSFive,
        kTSSix,
    }
}
