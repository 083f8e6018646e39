using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Indices for logical MEs and other processors. -1 means unspecified. kLogicalPgm is 3 and
	/// sits between ME3 and ME4. Value 5 is kLogicalMEAll.
	/// </summary>
	public enum eLogicalMEId
	{
		kLogicalMENone		    =	-1,		    // use this for not specified item

		kLogicalME1			    =	0,
		kLogicalME2			    =	1,
		kLogicalME3			    =	2,
		kLogicalPgm			    =	3,
		kLogicalME4			    =	4,

		// if you edit the ME stuff edit the same set of items in:
		//      SharedEnums::eSpecialLogicalMAId
		//      SharedEnums::eIntLinkableBusIndex
		//      SharedEnums::eLogicalMEId
		//      SysVideo::eSignalKFCursorType
		//      SysVideo::eSignalKFSectionType
		//      CBA::eCbDelayTablePriority
		
		kLogicalMuVu1		    =	6,
		/// <summary>
		/// kLogicalMuVuAll (7) has the same integer value as kLogicalMuVu2. Code comparing integers
		/// cannot tell the two apart.
		/// </summary>
		kLogicalMuVu2		    =	7,
		kLogicalMuVu3		    =	8,
		kLogicalMuVu4		    =	9,
		/// <summary>
		/// kLogicalMuVu is an alias of MuVu4 (9).
		/// </summary>
		kLogicalMuVu			=	kLogicalMuVu4,

		kLogicalEDPM1			=	10,

		// if you edit the VPE or eDPM stuff edit the same set of items in:
		//      SharedEnums::eLogicalMEId
		//      SysDBAdmin::tables::process
		//      SysDBAdmin::tables::process_state
		//      K2SysVideo::eSignalKFSectionType
		//      SysVideo::C_sysvideo::signal_set_kf_section_ready

		kLogicalVPE1			=	11,
		kLogicalVPE2			=	12,
		kLogicalVPE3			=	13,
		kLogicalVPE4			=	14,
		kLogicalVPE5			=	15,

		/// <summary>
		/// 255 is kept far above the processor indices 0 to 15, so acquisition never collides with
		/// a real unit.
		/// </summary>
		kLogicalMEIdAcquisition	=	255,	// for acquisition keep out of real physical range


		// Macro stuff always needs 0 to 4, which physically includes kLogicalPgm and kLogicalMuVu
		
		kLogicalMEFirst			=	kLogicalME1,
		/// <summary>
		/// The ME range 0 to 4 includes kLogicalPgm (3), which macros rely on.
		/// </summary>
		kLogicalMELast			=	kLogicalME4,
		kLogicalMEAll			=	5,

		kLogicalMuVuFirst		= 	kLogicalMuVu1,
		/// <summary>
		/// First and Last are both MuVu1, and the count is 1, so only one MuVu is iterated.
		/// </summary>
		kLogicalMuVuLast		= 	kLogicalMuVu1,
		kLogicalMuVuAll		    = 	7,
		kLogicalMuVuCount		= 	1,

		kLogicalEDPMFirst		= 	kLogicalEDPM1,
		kLogicalEDPMLast		= 	kLogicalEDPM1,
		/// <summary>
		/// kLogicalMEeDPMCount is 5, the same as kLogicalMEAll, not a count of eDPM units.
		/// </summary>
		kLogicalMEeDPMCount		=	5,

		kLogicalVPEFirst		= 	kLogicalVPE1,
		kLogicalVPELast			= 	kLogicalVPE5,
		/// <summary>
		/// VPE range: 11 to 15, five units.
		/// </summary>
		kLogicalVPECount		= 	5,
		kLogicalMEIdAll = 16,
		eAltLogicalME_EM1 = 256,
		eLogicalME10 = 257,
		eLogicalME11 = 258,
		eLogicalME12 = 259,
		eLogicalME13 = 260,
		eLogicalME14 = 261,
		eLogicalME15 = 262,
		eLogicalME16 = 263,
		eLogicalME5 = 264,
		eLogicalME7 = 265,
		eLogicalME8 = 266,
		eLogicalME9 = 267,
		ePhysicalMENotSpecified = 268,
		iKayenneMEController = 269,
		Invalid = 270,
		kMEId5 = 271,
		eLogicalME1 = kLogicalME1,
		eLogicalME2 = kLogicalME2,
		eLogicalME3 = kLogicalME3,
		eLogicalME4 = kLogicalME4,
		ME1 = kLogicalME1,
		Me1 = kLogicalME1,
	}
}
