/*
 * Output formats 0 to 4, from SD to 2160p; Default is 1080i (3). The short names alias the
 * k-prefixed ones, and 2160p has no short alias.
 */
namespace SharedEnums
{
	public enum eOutputVideoMode
	{
		kOutVideo_SD = 0,
		kOutVideo_720p,
		kOutVideo_1080p,
		kOutVideo_1080i,
		kOutVideo_2160p,
		kOutVideo_Default = kOutVideo_1080i,
		kOutVideo_First = kOutVideo_SD,
		kOutVideo_Last = kOutVideo_2160p,
		_1080i = kOutVideo_1080i,
		_1080p = kOutVideo_1080p,
		_720p = kOutVideo_720p,
		SD = kOutVideo_SD,
	}
}
