/*
 * Level kinds are valued 0 to 5, and None is set apart at -1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_LikeLevelInfo
	{
		UnlikeLevel,
		BkgdLikeLevel,
		MELikeLevel,
		HalfMELikeLevel,
		SSLikeLevel,
		AuxLikeLevel,
		None = -1
	}
}
