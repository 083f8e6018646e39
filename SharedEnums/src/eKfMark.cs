/*
 * Keyframe mark actions numbered 0 to 3, with clear-all last.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	// mark type
	public enum eKfMark
	{
		kKfMark					= 0,
		kKfMarkHold				= 1,
		kKfMarkBlock			= 2,
		kKfMarkClearAll			= 3,
    }
}
