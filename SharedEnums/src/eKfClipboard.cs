using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Keyframe clipboard actions numbered 0 to 2: cut, copy, paste.
	/// </summary>
	public enum eKfClipboard
	{
		kKfClipboardCut		= 0,
		kKfClipboardCopy	= 1,
		kKfClipboardPaste	= 2,
    }
}
