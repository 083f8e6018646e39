using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMEincarnation
	{
		/// <summary>
		/// kMEincarnations (6) is the count of 0 to 5. kMaxMEavatar is the last valid value, 5.
		/// </summary>
		kNoIncarnation		=	-1,		
		kFullME				=	0,
		kHalfME				=	1,
        kEDPM               =	2,
        kME90HW             =	3,
        kVPErole            =	4,        
        kMXMV				=	5,
		kMEincarnations		=	6,
		kMaxMEavatar		=	kMXMV
	}
}
