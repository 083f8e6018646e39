/*
 * Each panel profile section is a single bit, so several sections combine into one mask with
 * bitwise OR.
 */
namespace CplClient
{
    public enum E_PanelProfileFileSections
    {
        kButtonMapping = 0x00000001,
        kColorScheme = 0x00000002,
        kSourceColors = 0x00000004,
        kMacroEmemOffsets = 0x00000008,
        kDpopPrefs = 0x00000010,
        kShiftPrefs = 0x00000020,
        kPanelUserInteractions = 0x00000040,
        kAuxDelegMapping = 0x00000080
    }
}
