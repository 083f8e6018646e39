/*
 * Two orientations: upright at 0 and inverted at 1.
 */
namespace SharedEnums {
    public enum eSourceOrientation : int {
        kUpright = 0,
        kInverted
    }
}
