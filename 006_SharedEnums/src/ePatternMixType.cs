namespace SharedEnums
{
	/// <summary>
	/// NAMMax aliases NAMMinus, the last NAM variant.
	/// </summary>
	public enum ePatternMixType
	{
		kMixNormal,
		kMixNAMPlus,
		kMixNAMMinus,
		kMixNAMMax = kMixNAMMinus
	};
}
