using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Cursor position relative to keyframes, numbered 0 to 7; kNoKf is 0, the default.
	/// </summary>
	public enum eKfCursorPosition
	{
		kNoKf					= 0,
		kBeforeFirstKf			= 1,
		kAtFirstKf				= 2,
		kInBetweenKf			= 3,
		kOnKf					= 4,
		kOnOnlyKf				= 5,
		kAtLastKf				= 6,
		kAfterLastKf			= 7,
    }
}
