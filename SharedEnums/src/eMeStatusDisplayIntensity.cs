/*
 * Seven intensity levels numbered 1 to 7; no member is 0, so a default value names no level.
 */
namespace SharedEnums
{
	public enum eMeStatusDisplayIntensity
	{
		kMeStatusDisplayIntensityLevel1 = 1,
		kMeStatusDisplayIntensityLevel2,
		kMeStatusDisplayIntensityLevel3,
		kMeStatusDisplayIntensityLevel4,
		kMeStatusDisplayIntensityLevel5,
		kMeStatusDisplayIntensityLevel6,
		kMeStatusDisplayIntensityLevel7
	};
}
