/*
 * Per-format clip length limits; 1080p, 1080i and 1080sF share 16124, so they are aliases.
 */
namespace SharedEnums
{
	public enum eMaxIsfClipLengthLimit
	{
		kIsfClipLimit2160p = 3932,
		kIsfClipLimit1080p = 16124,
		kIsfClipLimit1080i = 16124,
		kIsfClipLimit1080sF = 16124,
		kIsfClipLimit720p = 32380,
		kIsfClipLimit625i = 40891,
		kIsfClipLimit525i = 48059
	};
}
