/*
 * What to freeze: video and key at 0, video only at 1, key only at 2.
 */
namespace SharedEnums {
    public enum eTEFreezeSelection : int {
        kFreezeVideoAndKey = 0,
        kFreezeVideoOnly,
        kFreezeKeyOnly
    }
}
