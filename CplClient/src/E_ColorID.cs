/*
 * Color 1 shares 0 with the base color, and color 2 shares 1 with the wash.
 */
namespace CplClient
{
    public enum E_ColorID
    {
        ColorBase = 0,
        Color1 = ColorBase,
        ColorWash = 1,
        Color2 = ColorWash,
        ColorAll = 2
    }
}
