/*
 * Transition kinds in two numbered ranges: 0 to 10, bounded by kMETransTypeFirst and
 * kMETransTypeLast, and user transitions 100 to 103 with their own First and Last; the remaining
 * names are aliases.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMETransitionType
	{
		kMETransTypeMix			=	0,
		kMETransTypeFirst		=	kMETransTypeMix,
		kMETransTypePriWipe		=	1,
		kMETransTypeSecWipe		=	2,
		kMETransTypeNotInUse1	=	3,
		kMETransTypeNotInUse2	=	4,
		kMETransTypeUser1		=	5,
		kMETransTypeUser2		=	6,
		kMETransTypeUser3		=	7,
		kMETransTypeUser4		=	8,
		kMETransTypeUser5		=	9,
		kMETransTypeUser6		=	10,
		kMETransTypeLast		=	kMETransTypeUser6,

		kMEUserTransFadeThruMatte =	100, 
		kMEUserTransFirst		=	kMEUserTransFadeThruMatte,	
		kMEUserTransFAM			=	101,	// do not change these
		kMEUserTransNAM			=	102,
		kMEUserTransDPM			=	103,
		kMEUserTransLast		=	kMEUserTransDPM,
		/// <summary>
		/// kDVE1 to kDVE6 take 104 to 109, past kMEUserTransLast, so range checks on the user set
		/// exclude them.
		/// </summary>
		kDVE1 = 104,
		kDVE2 = 105,
		kDVE3 = 106,
		kDVE4 = 107,
		kDVE5 = 108,
		kDVE6 = 109,
		kMix = kMETransTypeMix,
		kWipe1 = kMETransTypePriWipe,
		kWipe2 = kMETransTypeSecWipe,
		MIX = kMETransTypeMix,
		USER1 = kMETransTypeUser1,
		USER2 = kMETransTypeUser2,
		USER3 = kMETransTypeUser3,
		USER4 = kMETransTypeUser4,
		USER5 = kMETransTypeUser5,
		USER6 = kMETransTypeUser6,
		WIPE1 = kMETransTypePriWipe,
		WIPE2 = kMETransTypeSecWipe,
	}
}
