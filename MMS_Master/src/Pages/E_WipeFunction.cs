/*
 * Wipe function areas: modifiers, modulation, pattern mix, generator and two pattern selectors.
 */
namespace MMS_Master.Pages
{
    public enum E_WipeFunction
    {
        Modifiers,
        Modulation,
        PatternMix,
        Generator,
        PatternSelector,
        MixPatternSelector
    }
}
