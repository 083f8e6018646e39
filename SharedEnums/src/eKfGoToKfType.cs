using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Go-to targets numbered 0 to 11; KfRelative repeats the value 1 of kKfGoToKfRel, and 9 to 11
	/// follow the timeline targets.
	/// </summary>
	public enum eKfGoToKfType
	{
		kKfGoToKfAbs			= 0,
		kKfGoToKfRel			= 1,
		kKfGoToTimeAbs			= 2,
		kKfGoToTimeRel			= 3,
		kKfGoToStartTimeline	= 4,
		kKfGoToEndTimeline		= 5,
		kKfGoToFirstKf			= 6,
		kKfGoToLastKf			= 7,
		kKfGoToNearest			= 8,
		HardwareJogTiming = 9,
		JogTime = 10,
		KFX = 11,
		KfRelative = kKfGoToKfRel,
	}
}
