/*
 * Glow modes run 0 to 3, with kTEGlowModeMax equal to outline.
 */
namespace CplClient
{
    public enum E_TEGlowMode
    {
        kTEGlowOff = 0,
        kTEGlowOn,
        kTEGlowOnly,
        kTEGlowOutline,
        kTEGlowModeMax = kTEGlowOutline
    }
}
