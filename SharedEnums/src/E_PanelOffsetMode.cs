namespace SharedEnums
{
	/// <summary>
	/// Each value is a bit position in the TE clean mask, so adding or reordering members moves
	/// which bit a mode maps to.
	/// </summary>
	public enum E_PanelOffsetMode : int
	{
		// this order cannot be changed as it corresponds to bits in the TE clean mask.
		EMEMOffset = 0,     // EMem and ME Offset 01-17 use this 
		MacroOffset = 1,    // Macro offset uses this
		EMem = EMEMOffset,
		EMemOffset = EMEMOffset,
		Macro = MacroOffset,
		Offset = MacroOffset,
	};
}
