/*
 * Default is 0, the primary and secondary globals are 1 and 2, keyers 1 to 6 are 3 to 8, and
 * backgrounds are 9 to 14.
 */
namespace SharedEnums
{
	public enum ePathGroupMETE
	{
		kPathGroupMETEDef,
		kPathGroupMETEPriGlobal,
		kPathGroupMETESecGlobal,
		kPathGroupMETEKeyer1,
		kPathGroupMETEKeyer2,
		kPathGroupMETEKeyer3,
		kPathGroupMETEKeyer4,
		kPathGroupMETEKeyer5,
		kPathGroupMETEKeyer6,
		kPathGroupMETEBkgdA,
		kPathGroupMETEBkgdB,
		kPathGroupMETEBkgdC,
		kPathGroupMETEBkgdD,
		kPathGroupMETEBkgdU1,
		kPathGroupMETEBkgdU2,
		/// <summary>
		/// Keyers 7 and 8 come last as 15 and 16, not next to keyer 6.
		/// </summary>
		kPathGroupMETEKeyer7,
		kPathGroupMETEKeyer8,
	};
}
