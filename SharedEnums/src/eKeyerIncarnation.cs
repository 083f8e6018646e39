/*
 * kKeyerIncarnations (4) counts roles 0 to 3 and kMaxKeyerAvatar is 3; values 5 to 7 lie beyond
 * that count.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eKeyerIncarnation
	{
		kNoKeyerIncarnate	=	-1,
		kFullKeyer			=	0,
		kSimpleKeyer		=	1,
		kEDPMChannel		=	2,
		kNoESKeyer			=	3,
	    kKeyerIncarnations	=	4,
		kMaxKeyerAvatar     =      kNoESKeyer,
		E_KEYER_STD = 5,
		kDisable = 6,
		PIP_KEYER = 7,
		eDPM = kEDPMChannel,
    }
}
