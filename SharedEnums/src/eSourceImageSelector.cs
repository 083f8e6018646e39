/*
 * Selects one of three images at 1 to 3. Value 0 means none and lies outside the Min..Max range.
 */
namespace SharedEnums {
    public enum eSourceImageSelector : int {
        kSourceImageNone = 0,
        kSourceImage1,
        kSourceImage2,
        kSourceImage3,
        kSourceImageMin = kSourceImage1,
        kSourceImageMax = kSourceImage3
    }
}
