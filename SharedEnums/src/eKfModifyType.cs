using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// The mode decides whether a change stops at one keyframe or also applies to the later ones.
	/// </summary>
	public enum eKfModifyType
	{
		kKfModify			= 0,	// modify one keyframe
		kKfModifyAll		= 1,	// modify this keyframe and all the subsequent keyframes
		kKfModifyAbsolute	= 2,	// modify the keyframe at specific frame (ignores timecode)
		kKfModifyLearn		= 3,	// used to implicitly learn effect data that
		NarrowMask = 4,
	}
}
