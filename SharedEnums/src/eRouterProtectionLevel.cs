/*
 * Unspecified is -1, then no, on-air and in-use protection as 0 to 2.
 */
namespace SharedEnums
{
	public enum eRouterProtectionLevel
	{
		kUnspecified = -1,
		kNoProtection = 0,
		kOnAirProtection,
		kInUseProtection
	};
}
