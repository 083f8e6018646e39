/*
 * Three shaping choices numbered 0 to 2, with First and Last aliases bounding the range.
 */
namespace SharedEnums
{
	public enum eOutputShapingMethod
	{
		kOutputAlwaysShaped = 0,
		kOutputAlwaysUnshaped,
		kOutputAutoShaping,
		kOutputFirstShapingState = kOutputAlwaysShaped,
		kOutputLastShapingState = kOutputAutoShaping
	};
}
