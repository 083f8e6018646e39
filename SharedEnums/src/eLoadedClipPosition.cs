/*
 * Where the loaded clip sits relative to the displayed one; 0 means none.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eLoadedClipPosition
	{
		kNoClipLoaded			= 0,
		kBeforeDisplayedClip	= 1,
		kAtDisplayedClip		= 2,
		kAfterDisplayedClip		= 3,
    }
}
