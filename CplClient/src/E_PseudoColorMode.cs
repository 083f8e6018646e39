/*
 * Pseudo color modes are implicitly numbered 0, 1 and 2.
 */
namespace CplClient
{
    public enum E_PseudoColorMode
    {
        kHueRotate,
        kColorMod,
        kHueMod,
    }
}
