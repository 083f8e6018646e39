/*
 * Red, yellow and green at 0 to 2, with all colors at 3.
 */
namespace SharedEnums {
    public enum eTallyCameraColor : int {
        kTallyCameraRed = 0,
        kTallyCameraYellow,
        kTallyCameraGreen,
        kTallyCameraAllColors,
    }
}
