namespace SharedEnums
{
	/// <summary>
	/// Each section is one bit, so a set of sections is stored as an OR mask.
	/// </summary>
	public enum PanelProfileFileSections : int
	{
		kButtonMapping = (1 << 0),
		kColorScheme = (1 << 1),
		kSourceColors = (1 << 2),
		kMacroEmemOffsets = (1 << 3),
		kDpopPrefs = (1 << 4),
		kShiftPrefs = (1 << 5),
		kPanelUserInteractions = (1 << 6),
		kAuxDelegMapping = (1 << 7)
	};
}
