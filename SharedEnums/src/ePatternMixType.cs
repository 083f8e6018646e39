/*
 * Lists pattern mix types, with many alias spellings mapped onto Normal, NAMPlus and NAMMinus.
 */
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
		kMixNAMMax = kMixNAMMinus,
		/// <summary>
		/// AB counts on from NAMMax at 2, so AB is 3 and AMinus is 4, both past NAMMax.
		/// </summary>
		AB,
		AMinus,
		kPatternMixMix = kMixNormal,
		kPatternMixNamMinus = kMixNAMMinus,
		kPatternMixNamPlus = kMixNAMPlus,
		MIX = kMixNormal,
		Mix = kMixNormal,
		MIX_MINUS_NAM = kMixNAMMinus,
		MIX_MIX = kMixNormal,
		MIX_PLUS_NAM = kMixNAMPlus,
		NAM_MINUS = kMixNAMMinus,
		NAM_PLUS = kMixNAMPlus,
		NAMMinus = kMixNAMMinus,
		NAMPlus = kMixNAMPlus,
		Standard = kMixNormal,
	};
}
