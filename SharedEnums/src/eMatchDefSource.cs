/*
 * Thirty-two match-definition sources numbered 0 to 31, one below their names; kMatchDefSourceAll
 * and kMatchDefSourceInvalid are both 32, one past the last source, so 32 serves both as a loop
 * bound and an invalid marker.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMatchDefSource
	{
		kMatchDefSource1	=	0,
		kMatchDefSource2	=	1,
		kMatchDefSource3	=	2,
		kMatchDefSource4	=	3,
		kMatchDefSource5	=	4,
		kMatchDefSource6	=	5,
		kMatchDefSource7	=	6,
		kMatchDefSource8	=	7,
        kMatchDefSource9	=	8,
		kMatchDefSource10	=	9,
		kMatchDefSource11	=	10,
		kMatchDefSource12	=	11,
		kMatchDefSource13	=	12,
		kMatchDefSource14	=	13,
		kMatchDefSource15	=	14,
		kMatchDefSource16	=	15,
        kMatchDefSource17	=	16,
		kMatchDefSource18	=	17,
		kMatchDefSource19	=	18,
		kMatchDefSource20	=	19,
		kMatchDefSource21	=	20,
		kMatchDefSource22	=	21,
		kMatchDefSource23	=	22,
		kMatchDefSource24	=	23,
        kMatchDefSource25	=	24,
		kMatchDefSource26	=	25,
		kMatchDefSource27	=	26,
		kMatchDefSource28	=	27,
		kMatchDefSource29	=	28,
		kMatchDefSource30	=	29,
		kMatchDefSource31	=	30,
		kMatchDefSource32	=	31,

		kMatchDefSourceAll	=	32,
		kMatchDefSourceInvalid = 32,
		/// <summary>
		/// kMatchDef1 is another name for source 1, value 0.
		/// </summary>
		kMatchDef1 = kMatchDefSource1,
	}
}
