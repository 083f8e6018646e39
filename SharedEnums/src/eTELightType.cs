/*
 * Light types, with off at 0 and three kinds of light at 1 to 3.
 */
namespace SharedEnums {
    public enum eTELightType : int {
        kLightOff = 0,
        kPointLight,
        kBarLight,
        kPlaneLight
    }
}
