using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Keyframe change kinds: absolute 0, relative 1, and ThisKf 2.
	/// </summary>
	public enum eKfChangeType
	{
		kKfAbsolute			= 0,
		kKfRelative			= 1,
		ThisKf = 2,
	}
}
