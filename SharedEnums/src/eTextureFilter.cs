/*
 * Filter none at 0, smooth at 1 and notch at 2.
 */
namespace SharedEnums {
    public enum eTextureFilter : int {
        kFilterNone = 0,
        kFilterSmooth,
        kFilterNotch,
    }
}
