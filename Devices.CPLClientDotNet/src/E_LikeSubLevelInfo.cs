/*
 * Sublevel kinds are valued 0 to 7, and None is set apart at -1, so the default is UnlikeSubLevel.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_LikeSubLevelInfo
	{
		UnlikeSubLevel,
		KeyerLikeSublevel,
		SimpleKeyerLikeSublevel,
		TELikeSublevel,
		GlobalTELikeSublevel,
		TranLikeSublevel,
		WipeLikeSublevel,
		ABU1U2LikeSublevel,
		None = -1
	}
}
