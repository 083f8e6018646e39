/*
 * Shift levels are numbered 0 to 3, and kShiftLevelAll is set to 5, skipping 4.
 */
namespace CplClient
{
    public enum E_PanelShiftLevels
    {
        kShiftLevelFirst = 0,
        k1stShiftLevel = kShiftLevelFirst,
        k2ndShiftLevel,
        k3rdShiftLevel,
        kShiftLevelLast = k3rdShiftLevel + 1,
        k4thShiftLevel = kShiftLevelLast,
        kShiftLevelAll = 5
    };
}
