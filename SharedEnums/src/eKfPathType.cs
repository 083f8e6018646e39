using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Keyframe path shapes numbered 0 to 4; auto is 0, the default.
	/// </summary>
	public enum eKfPathType
	{
		kPathTypeAuto		= 0,
		kPathTypeLinear		= 1,
		kPathTypeSLinear	= 2,
		kPathTypeCurve		= 3,
		kPathTypeNone		= 4,
    }
}
