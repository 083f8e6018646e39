/*
 * Holds one bit per profile section, from 1 to 2048, so sections can be ORed into one mask; the
 * PPFS names either add bits 8 to 11 or alias the shifted bits.
 */
namespace SharedEnums
{
	public enum PanelProfileFileSections : int
	{
		kButtonMapping = (1 << 0),
		kColorScheme = (1 << 1),
		kSourceColors = (1 << 2),
		kMacroEmemOffsets = (1 << 3),
		kDpopPrefs = (1 << 4),
		kShiftPrefs = (1 << 5),
		kPanelUserInteractions = (1 << 6),
		kAuxDelegMapping = (1 << 7),
		PPFS_BTT_PREFS = 256,
		PPFS_KEY_PREFS = 512,
		PPFS_LAYER_COLORS = 1024,
		PPFS_UI_COLORS = 2048,
		PPFS_AD = kAuxDelegMapping,
		PPFS_BUTTON_MAPS = kButtonMapping,
		PPFS_MACRO_OFFSETS = kMacroEmemOffsets,
		PPFS_SHIFT_PREFS = kShiftPrefs,
	};
}
