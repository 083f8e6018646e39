using System.Xml.Serialization;

namespace SharedEnums
{
	// these pause states relate to the entire timeline
	public enum eKfPauseState
	{
		kKfPauseNone		= 0,
		kKfPauseSome		= 1,
		kKfPauseAll			= 2,
		ForcePauseAtKf = 3,
		ForceToNoPause = 4,
		KF_IDLE = 5,
		KF_PAUSE = 6,
		NoPause = kKfPauseNone,
    }
}
