/*
 * Glow modes run 0 to 3, with kTEGlowModeMax set to the last one, outline.
 */
namespace SharedEnums {
    public enum eTEGlowMode : int {
        kTEGlowOff = 0,
        kTEGlowOn,
        kTEGlowOnly,
        kTEGlowOutline,

        kTEGlowModeMax = kTEGlowOutline
    }
}
