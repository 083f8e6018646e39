using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Effect duration choices numbered 0 to 4; natural duration is 0.
	/// </summary>
	public enum eKfEffectDuration
	{
		kKfNaturalDuration	= 0,
		kKfEffDurAbsolute	= 1,
		kKfEffDurRelative	= 2,
		Default = 3,
		UserDefined = 4,
    }
}
