/*
 * Two HD pixel rates as 0 and 1; Over and Under are set explicitly to 2 and 3.
 */
namespace SharedEnums
{
	public enum ePixelRateType
	{
		kHDPixelRate7417MHz = 0,
		kHDPixelRate7425MHz,
		kHDPixelRateDefault = kHDPixelRate7417MHz,
		kHDPixelRateFirst = kHDPixelRate7417MHz,
		kHDPixelRateLast = kHDPixelRate7425MHz,
		Over = 2,
		Under = 3,
	};
}
