/*
 * Thirty-two match definitions numbered 0 to 31, one below their names, with kMatchDefAll and
 * kMatchDefCount both 32 to bound loops.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMatchDef
	{
		kMatchDef1			=	0,
		kMatchDef2			=	1,
		kMatchDef3			=	2,
		kMatchDef4			=	3,
		kMatchDef5			=	4,
		kMatchDef6			=	5,
		kMatchDef7			=	6,
		kMatchDef8			=	7,
        kMatchDef9			=	8,
		kMatchDef10			=	9,
		kMatchDef11			=	10,
		kMatchDef12			=	11,
		kMatchDef13			=	12,
		kMatchDef14			=	13,
		kMatchDef15			=	14,
		kMatchDef16			=	15,
        kMatchDef17			=	16,
		kMatchDef18			=	17,
		kMatchDef19			=	18,
		kMatchDef20			=	19,
		kMatchDef21			=	20,
		kMatchDef22			=	21,
		kMatchDef23			=	22,
		kMatchDef24			=	23,
        kMatchDef25			=	24,
		kMatchDef26			=	25,
		kMatchDef27			=	26,
		kMatchDef28			=	27,
		kMatchDef29			=	28,
		kMatchDef30			=	29,
		kMatchDef31			=	30,
		kMatchDef32			=	31,

		kMatchDefAll		=	32,		// there are 32

		/// <summary>
		/// kMatchDefLast is 15, the value of kMatchDef16, so a loop ending at it covers only 16 of
		/// the 32 entries.
		/// </summary>
		kMatchDefLast		=	15,		// this is "False" (old)
		kMatchDefCount		=	kMatchDefAll,
    }
}
