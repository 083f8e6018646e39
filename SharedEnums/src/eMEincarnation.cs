/*
 * kMEincarnations is 6, counting roles 0 to 5, and kMaxMEavatar is 5; values from 7 upward sit
 * outside that count, and four names alias -1.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMEincarnation
	{
		kNoIncarnation		=	-1,		
		kFullME				=	0,
		kHalfME				=	1,
        kEDPM               =	2,
        kME90HW             =	3,
        kVPErole            =	4,        
        kMXMV				=	5,
		kMEincarnations		=	6,
		kMaxMEavatar		=	kMXMV,
		DNRPrimary = 7,
		eM_E = 8,
		eME = 9,
		kMeOnly = 10,
		kMeSig = 11,
		ME1kLayered = 13,
		ME1kTripleMix = 14,
		kMENei = 19,
		NONE = kNoIncarnation,
		kNoME = kNoIncarnation,
		ME50 = kHalfME,
		Model_Unknown = kNoIncarnation,
		Primary = kFullME,
		Undefined = kNoIncarnation,
	}
}
