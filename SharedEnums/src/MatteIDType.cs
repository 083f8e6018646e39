/*
 * Holds three matte indexes, 0 to 2, each with role aliases; fill, background fill and primary
 * transition all resolve to 0.
 */
namespace SharedEnums
{
	public enum MatteIDType : int
	{
		kMatte1 = 0,
		kMatteFill = kMatte1,
		kMatteBkgdFill = kMatte1,
		kMattePrimaryTransition = kMatte1,
		kMatte2,
		kMattePresetPatternBorder = kMatte2,
		kMatteBkgdBorder = kMatte2,
		kMatteSecondaryTransition = kMatte2,
		kMatte3,
		kMatteBorderline = kMatte3,

		//API_BreakForCPL - for cpl compatibility
		kMatteAll,
	};
}
