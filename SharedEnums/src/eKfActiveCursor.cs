using System.Xml.Serialization;

namespace SharedEnums
{
	// this is for the timeline window (keyframe update)
	public enum eKfActiveCursor
	{
		kTimelineTime		= 0,
		kTimelineEdit		= 1,
		Edit = kTimelineEdit,
		Live = kTimelineTime,
	}
}
