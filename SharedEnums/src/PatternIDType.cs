namespace SharedEnums
{
	/// <summary>
	/// All is 3, one past the last pattern.
	/// </summary>
	public enum PatternIDType : int
	{
		kPatternMatteFill = 0,
		kPatternPreset,
		kPatternBorderLine,

		//API_BreakForCPL - for cpl compatibility
		kPatternAll,
	};
}
