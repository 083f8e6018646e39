/*
 * Border off, squared or rounded as 0, 1 and 2.
 */
namespace SharedEnums
{
	public enum eOutsideBorderMode
	{
		kOutSideBorderOff = 0,
		kOutSideBorderSquared,
		kOutSideBorderRounded
	};
}
